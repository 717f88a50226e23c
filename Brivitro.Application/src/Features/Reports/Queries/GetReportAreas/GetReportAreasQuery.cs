/*
 * Defines the request for one report's areas, selected by Id and answered as a collection of
 * simple area responses.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Areas;

namespace Brivitro.Application.Features.Reports.Queries.GetReportAreas
{
    public record GetReportAreasQuery(int Id) : IQueryRequest<CollectionResponse<SimpleAreaResponse>>;
}
