/*
 * Answers the linked-dashboards query by asking the repository for the dashboards tied to the
 * given object id and type. The result is wrapped as a successful ParametrizedDashboardsResponse.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Dashboards.Queries.GetDashboards;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.Dashboards.Queries.GetLinkedDashboards;

internal sealed class GetLinkedDashboardsQueryHandler : IQueryRequestHandler<GetLinkedDashboardsQuery, ParametrizedDashboardsResponse>
{
    private readonly IUnitOfWork _unitOfWork;

    public GetLinkedDashboardsQueryHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async Task<Result<ParametrizedDashboardsResponse>> Handle(GetLinkedDashboardsQuery request, CancellationToken cancellationToken)
    {
        // ObjectType is upper-cased before the lookup. The validator already requires every letter
        // to be upper case, so for validated input this leaves the value unchanged.
        var response = await _unitOfWork.DashboardsRepository.GetLinkedDashboardsAsync(request.ObjectId, request.ObjectType.ToUpper(), cancellationToken);
        return Result<ParametrizedDashboardsResponse>.Success(new ParametrizedDashboardsResponse(response));
    }
}
