/*
 * Base filter for checks that need no request data. The subclass's parameterless HasPermission
 * decides, and a false result sets a forbid result, so the action never runs.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes;

public abstract class BaseRepositoryPermissionAttribute : IAsyncActionFilter
{
    public virtual async Task OnActionExecutionAsync(ActionExecutingContext context,
        ActionExecutionDelegate next)
    {
        var hasPermission = await HasPermission();

        if (!hasPermission)
        {
            context.Result = new ForbidResult();
            return;
        }

        await next();
    }

    protected abstract Task<bool> HasPermission();
}
