/*
 * Carries a report Id plus column query parameters as a mediator query whose result is a
 * collection of simple column responses.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Columns;
using Brivitro.Public.Models.Public.v1.Features.Columns.Responses;

namespace Brivitro.Application.Features.Reports.Queries.GetReportColumns
{
    public record GetReportColumnsQuery
        (int Id, 
        ColumnsQueryParameters ColumnsQueryParameters) : 
        IQueryRequest<CollectionResponse<SimpleColumnResponse>>;
}
