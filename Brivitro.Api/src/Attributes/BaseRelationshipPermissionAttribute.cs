/*
 * Base filter for permission checks over a set of ids. It finds the action parameter named by
 * paramName, lets the subclass turn it into ids through GetIdParameters, and then asks
 * HasPermission. A false answer sets a forbid result and skips the action.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes;
public abstract class BaseRelationshipPermissionAttribute : IAsyncActionFilter
{
    protected string paramName = "id";

    public virtual async Task OnActionExecutionAsync(ActionExecutingContext context,
        ActionExecutionDelegate next)
    {
        var parameter =
            context.ActionDescriptor.Parameters.FirstOrDefault(x => x.Name.Equals(paramName));

        // The name match is case-sensitive, and an action with no such parameter runs without any
        // check.
        if (parameter == null)
        {
            await next();
            return;
        }

        var ids = await GetIdParameters(context, parameter);

        var hasPermission = await HasPermission(ids);

        if (!hasPermission)
        {
            context.Result = new ForbidResult();
            return;
        }

        await next();
    }

    protected abstract Task<int[]> GetIdParameters(ActionExecutingContext context, ParameterDescriptor parameter);
    protected abstract Task<bool> HasPermission(int[] ids);
}
