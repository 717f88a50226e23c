/*
 * Asks for detail records for a set of flow ids, returned as a collection of
 * GetElementFlowsDetailsResponse.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.DataLineage.Queries.GetElementFlowsDetails;
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Application.Features.DataLineage.Queries.GetElementFlowDetails;

public class GetElementFlowsDetailsQuery : IQueryRequest<CollectionResponse<GetElementFlowsDetailsResponse>>
{
    public int[] FlowIds {  get; init; }
}
