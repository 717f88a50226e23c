/*
 * Defines a mediator query that returns every dashboard dataset. Its authorizer requires the Admin
 * role, and its handler loads all datasets from the repository through the unit of work and wraps
 * them in a collection response.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Widgets.Models;
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Application.Features.Dashboards.Widgets.Queries.GetDatasets;

public record GetDashboardsDatasetsQuery() : IQueryRequest<CollectionResponse<DashboardDataSetEntity>>;

public class GetDashboardsDatasetsQueryAuthorizer : PermissionAuthorizer<GetDashboardsDatasetsQuery>
{
    public GetDashboardsDatasetsQueryAuthorizer()
    {
        Require().Role(RoleActionType.RoleAction.Admin);
    }
}

internal sealed class GetDashboardsDatasetsQueryHandler(Brivitro.Persistence.IUnitOfWork unitOfWork) : IQueryRequestHandler<GetDashboardsDatasetsQuery, CollectionResponse<DashboardDataSetEntity>>
{
    public async Task<Result<CollectionResponse<DashboardDataSetEntity>>> Handle(GetDashboardsDatasetsQuery request, System.Threading.CancellationToken cancellationToken)
    {
        // Always reports success; a repository exception propagates rather than becoming a failed
        // Result.
        return Result<CollectionResponse<DashboardDataSetEntity>>.Success(new CollectionResponse<DashboardDataSetEntity>(await unitOfWork.DashboardDataSetsRepository.GetAllAsync(cancellationToken)));
    }
}
