/*
 * Action filter for creating feedback with no linked object, so no argument is read. Only the
 * user's repository-wide CommunityEdit permission decides between Forbid and running the action.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using System.Threading.Tasks;

namespace Brivitro.Api.Attributes.CommunityEditManage;

public class CommunityAddWithoutLinkedObjectAttribute(IPermissionService repositoryPermissionService) : IAsyncActionFilter
{
    public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
    {
        if (!await HasPermission())
        {
            context.Result = new ForbidResult();
        }
        else
        {
            await next();
        }
    }

    protected async Task<bool> HasPermission()
    {
        // Unlike the linked-object variant, this check has no object ID or type.
        return await repositoryPermissionService.IsUserPermittedAsync(RoleActionType.RoleAction.CommunityEdit);
    }
}
