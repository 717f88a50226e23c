/*
 * Guards linking an object to containers by checking DocumentationEdit on that object. The pickers
 * tell the base view-permission attribute to read the "command" argument as a
 * LinkContainersCommand. They take its ObjectId and convert its ObjectType string to the shared
 * object type.
 */
using Brivitro.Api.Attributes.DocumentationViewPermission;
using Brivitro.Shared.Enums;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.Command;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Application.Features.Permissions.Interfaces;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.Object;

public class ObjectLinkContainersPermissionAttribute : BaseViewPermissionAttribute<LinkContainersCommand>
{
    public ObjectLinkContainersPermissionAttribute(IAssetVisibilityCalculator assetVisibilityCalculator) : base(assetVisibilityCalculator, RoleActionType.RoleAction.DocumentationEdit)
    {
        requestParameter = "command";
        objectIdPicker = cmd => cmd.ObjectId;
        objectTypePicker = cmd => SharedObjectTypeEnum.StringToType(cmd.ObjectType).Value;
    }
}
