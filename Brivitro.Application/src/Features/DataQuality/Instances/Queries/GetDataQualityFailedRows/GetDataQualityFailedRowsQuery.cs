/*
 * Carries a paged, sorted and filtered request, via Sieve's model, for the failed rows of one
 * data-quality instance, whose id comes from the route.
 */
namespace Brivitro.Application.Features.DataQuality.Instances.Queries.GetDataQualityFailedRows;

using Common.Interfaces.Mediator;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Public.Models.Public.v1.Common;
using Sieve.Models;

public sealed class GetDataQualityFailedRowsQuery : SieveModel, IQueryRequest<CollectionResponse<GetDataQualityFailedRowsResponse>>
{
    [FromRoute]
    public int InstanceId { get; init; }
}
