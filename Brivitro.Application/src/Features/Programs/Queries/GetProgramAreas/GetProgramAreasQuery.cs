/*
 * Request message asking for the areas of one program, identified by Id, answered with a
 * collection of simple area responses.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Areas;

namespace Brivitro.Application.Features.Programs.Queries.GetProgramAreas;

public record GetProgramAreasQuery(
        int Id) :
    IQueryRequest<CollectionResponse<SimpleAreaResponse>>;
