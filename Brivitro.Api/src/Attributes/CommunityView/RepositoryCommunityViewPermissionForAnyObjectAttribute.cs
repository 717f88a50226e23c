/*
 * Grants repository-level CommunityView when the user holds that permission on at least one asset,
 * by sending a GetHasAnyAssetPermissionQuery through MediatR and returning its boolean result.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Application.Features.Permissions.Queries.GetHasAnyAssetPermission;
using Brivitro.Persistence.Common.Enums;
using MediatR;
using System.Threading.Tasks;

namespace Brivitro.Api.Attributes.CommunityView;

public class RepositoryCommunityViewPermissionForAnyObjectAttribute : BaseRepositoryPermissionAttribute
{
    private readonly IMediator mediator;

    public RepositoryCommunityViewPermissionForAnyObjectAttribute(IMediator mediator)
    {
        this.mediator = mediator;
    }

    protected override async Task<bool> HasPermission()
    {
        // The query carries only the action; no object id comes from the request.
        var result = await mediator.Send(new GetHasAnyAssetPermissionQuery(RoleAction.CommunityView));
        // The query result's Value is the answer returned to the base.
        return result.Value;
    }
}
