/*
 * Guards key updates by checking DocumentationEdit on the key itself, through the keys permission
 * service set up by BaseKeysManagePermissionAttribute. The "model" argument is cast to
 * KeyUpdateDTO and its Id is checked. The base's generic OnActionExecutionAsync is given
 * KeyUpdateDTO as the argument type.
 */
using Brivitro.Repository.Services.Features.Keys.DTO;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.KeysRelationshipsManage;

public class KeyUpdatePermissionAttribute : BaseKeysManagePermissionAttribute
{
    public KeyUpdatePermissionAttribute(IKeysPermissionService keysPermissionService) : base(keysPermissionService)
    {
        idParam = "model";
    }

    public override async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
    {
        await base.OnActionExecutionAsync<KeyUpdateDTO>(context, next);
    }

    protected override int GetIdParameter(ActionExecutingContext context, ParameterDescriptor parameter)
    {
        KeyUpdateDTO model = (KeyUpdateDTO)context.ActionArguments[parameter.Name];
        return model.Id;
    }
}
