/*
 * Immutable record carrying a status id, object type and subtype, object ids and a user id.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Workflows.Models.Queries;

public record GetAssetsAvailableForStatusQuery(
    int StatusId,
    SharedObjectTypeEnum.ObjectType ObjectType,
    IEnumerable<int> ObjectIds,
    string ObjectSubtype,
    int UserId
    );
