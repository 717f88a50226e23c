/*
 * Request message asking for the custom fields of the program whose id is ProgramId.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;

namespace Brivitro.Application.Features.Programs.Queries.GetProgramCustomFields;

public sealed record GetProgramCustomFieldsQuery(int ProgramId)
    : IQueryRequest<CustomFieldCollection>;
