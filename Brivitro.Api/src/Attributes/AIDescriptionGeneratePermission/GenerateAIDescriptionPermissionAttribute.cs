/*
 * Restricts AI description generation per object: the object type is taken from the action's
 * objectClass argument before the action runs, then that type's permission service is asked
 * whether the given id allows the AIDescriptionGenerate role action.
 */
using Brivitro.Application.Features.Permissions.Interfaces;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Shared.Enums;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes.AIDescriptionGeneratePermission;

public class GenerateAIDescriptionPermissionAttribute : BasePermissionAttribute
{
    private readonly IObjectPermissionFactory objectPermissionFactory;
    private SharedObjectTypeEnum.ObjectType objectType;

    public GenerateAIDescriptionPermissionAttribute(IObjectPermissionFactory objectPermissionFactory) 
    {
        this.objectPermissionFactory = objectPermissionFactory;
    }

    protected override void BeforeActionExecutionCallback(ActionExecutingContext context)
    {
        // Requires a parameter named objectClass whose argument is a
        // SharedObjectTypeEnum.ObjectType, as the cast below expects.
        var objectTypeParameter = context.ActionDescriptor.Parameters.FirstOrDefault(x => x.Name.Equals("objectClass"));

        objectType = (SharedObjectTypeEnum.ObjectType)context.ActionArguments[objectTypeParameter.Name];
    }

    protected override Task<bool> HasPermission(int id)
    {
        var service = objectPermissionFactory.GetService(objectType);

        return service.IsUserPermittedToSpecificActionsAsync(id, RoleAction.AIDescriptionGenerate);
    }
}
