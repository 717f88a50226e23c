/*
 * Requests a report's parameters, filtered by caller-supplied query parameters, as simple
 * parameter responses.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Parameters.Responses;

namespace Brivitro.Application.Features.Reports.Queries.GetReportParameters
{
    /// <summary>
    /// The filter type is fully qualified because its namespace is not imported.
    /// </summary>
    public record GetReportParametersQuery
        (int Id,
        Brivitro.Public.Models.Public.v1.Features.Parameters.ParametersQueryParameters ParametersQueryParameters) : 
        IQueryRequest<CollectionResponse<SimpleParameterResponse>>;
}
