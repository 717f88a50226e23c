/*
 * Action filter that resolves one named action argument into an object id and object type, then
 * runs the action only if the visibility calculator reports that object visible for the given role
 * actions. Missing or unconvertible input yields 400, and invisibility yields 403. Subclasses set
 * requestParameter and, when the argument isn't a plain int, objectIdPicker and objectTypePicker.
 * A type fixed in the constructor takes precedence over the picker, and the Set steps leave their
 * results in fields that the visibility call reads.
 */
using Brivitro.Application.Features.Permissions.Interfaces;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Shared.Enums;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes.DocumentationViewPermission;

public abstract class BaseViewPermissionAttribute<T> : IAsyncActionFilter
{
    private readonly IAssetVisibilityCalculator assetVisibilityCalculator;
    private readonly RoleAction[] roleActions;

    private SharedObjectTypeEnum.ObjectType? objectType;
    private int objectId;
    private T requestObject;

    /// <summary>
    /// Left null for int arguments, where the argument itself is the id.
    /// </summary>
    protected Func<T, int> objectIdPicker = null;
    protected Func<T, SharedObjectTypeEnum.ObjectType> objectTypePicker = null;
    protected string requestParameter = "id";

    public BaseViewPermissionAttribute(IAssetVisibilityCalculator assetVisibilityCalculator, params RoleAction[] roleActions)
    {
        this.assetVisibilityCalculator = assetVisibilityCalculator;
        this.roleActions = roleActions;
    }

    public BaseViewPermissionAttribute(
        IAssetVisibilityCalculator assetVisibilityCalculator,
        SharedObjectTypeEnum.ObjectType objectType,
        params RoleAction[] roleActions)
        : this(assetVisibilityCalculator, roleActions)
    {
        this.objectType = objectType;
    }

    public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
    {
        var parameter = context.ActionDescriptor.Parameters.FirstOrDefault(x => x.Name.Equals(requestParameter));

        // The order matters: the id and type steps read requestObject, which only the first step
        // sets, and || stops at the first failure.
        if (!SetValidRequestObject(context, parameter) || !SetValidObjectId() || !SetValidObjectType())
        {
            context.Result = new BadRequestResult();
        }
        else if (!await assetVisibilityCalculator.CheckVisibility(objectType.Value, objectId, roleActions))
        {
            context.Result = new ForbidResult();
        }
        else
        {
            await next();
        }
    }

    private bool SetValidRequestObject(ActionExecutingContext context, ParameterDescriptor parameter)
    {
        if (parameter == null || !context.ActionArguments.ContainsKey(parameter.Name))
        {
            return false;
        }

        object param = context.ActionArguments[parameter.Name];
        if (param is not T paramConverted)
        {
            return false;
        }

        requestObject = paramConverted;
        return true;
    }

    private bool SetValidObjectId()
    {
        // With no picker and T of int, an argument of 42 gives id 42; for any other T the as-cast
        // yields null and the request gets 400.
        int? id = objectIdPicker == null ? requestObject as int? : (int?) objectIdPicker(requestObject);
        if (id is null)
        {
            return false;
        }

        objectId = id.Value;
        return true;
    }

    private bool SetValidObjectType()
    {
        if (objectType is not null)
        {
            return true;
        }
        if (objectTypePicker == null)
        {
            return false;
        }

        objectType = objectTypePicker(requestObject);
        return true;
    }
}
