using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes;

/// <summary>
/// Base for filters that check the user's rights on one object: the id is read from the action argument named
/// idParam, and the object's permission service must grant all the role actions given to the constructor. A refusal
/// forbids the request; an action without that argument (or with it null) is a bad request.
/// </summary>
public abstract class BasePermissionAttribute : IAsyncActionFilter
{
    protected readonly IObjectPermissionService objectPermissionService;
    protected readonly RoleActionType.RoleAction[] roleActions;
    /// <summary>
    /// Name of the action argument that holds the id; subclasses set it in their constructor.
    /// </summary>
    protected string idParam = "id";

    /// <summary>
    /// For subclasses that decide the permission themselves in HasPermission.
    /// </summary>
    protected BasePermissionAttribute()
    {
        roleActions = new RoleActionType.RoleAction[0];
    }

    protected BasePermissionAttribute(IObjectPermissionService objectPermissionService, params RoleActionType.RoleAction[] roleActions)
    {
        this.objectPermissionService = objectPermissionService;
        this.roleActions = roleActions ?? new RoleActionType.RoleAction[0];
    }

    public virtual Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
    {
        return CheckAndExecuteAsync(context, next, argument => argument != null);
    }

    /// <summary>
    /// As OnActionExecutionAsync, for an argument that must be a <typeparamref name="T"/> (a DTO that
    /// GetIdParameter reads the id from).
    /// </summary>
    protected Task OnActionExecutionAsync<T>(ActionExecutingContext context, ActionExecutionDelegate next)
    {
        return CheckAndExecuteAsync(context, next, argument => argument is T);
    }

    private async Task CheckAndExecuteAsync(ActionExecutingContext context, ActionExecutionDelegate next, Func<object, bool> isValidArgument)
    {
        BeforeActionExecutionCallback(context);

        var parameter = context.ActionDescriptor.Parameters.FirstOrDefault(x => x.Name.Equals(idParam));
        if (parameter == null
            || !context.ActionArguments.TryGetValue(parameter.Name, out object argument)
            || !isValidArgument(argument))
        {
            context.Result = new BadRequestResult();
            return;
        }

        int id = GetIdParameter(context, parameter);

        if (!await HasPermission(id))
        {
            context.Result = new ForbidResult();
            return;
        }

        await next();
    }

    /// <summary>
    /// Runs first on every request, before the id is read.
    /// </summary>
    protected virtual void BeforeActionExecutionCallback(ActionExecutingContext context)
    {
    }

    /// <summary>
    /// By default the argument itself is the id.
    /// </summary>
    protected virtual int GetIdParameter(ActionExecutingContext context, ParameterDescriptor parameter)
    {
        return (int)context.ActionArguments[parameter.Name];
    }

    /// <summary>
    /// All the constructor's role actions are required on the object.
    /// </summary>
    protected virtual Task<bool> HasPermission(int id)
    {
        if (objectPermissionService == null)
        {
            return Task.FromResult(false);
        }

        return objectPermissionService.IsUserPermittedToSpecificActionsAsync(id, roleActions);
    }
}
