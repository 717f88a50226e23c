/*
 * Asks for the badges linked to one object, given by its numeric Id and object type string.
 */
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.CommonModels.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Badges.Queries.GetLinksForObject;

public record GetLinksForObjectQuery(int Id, string ObjectType) : IQueryRequest<BadgesContainer>;
