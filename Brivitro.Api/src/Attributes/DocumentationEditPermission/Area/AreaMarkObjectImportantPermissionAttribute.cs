/*
 * Configures the generic permission base to require DocumentationEdit on an area before a link is
 * marked important, reading the area id from the MarkLinkImportantCommand argument.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Api.Attributes.DocumentationViewPermission;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.Command;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using System;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.Area;

/// <summary>
/// Attribute for checking if there is permission to edit any of provided entries in MarkLinkImportantCommand.
/// </summary>
public class AreaMarkObjectImportantPermissionAttribute : BaseViewPermissionAttribute<MarkLinkImportantCommand>
{
    public AreaMarkObjectImportantPermissionAttribute(IAssetVisibilityCalculator assetVisibilityCalculator)
        : base(assetVisibilityCalculator, ObjectType.Area, RoleAction.DocumentationEdit)
    {
        // The endpoint must bind its MarkLinkImportantCommand under the name command.
        base.requestParameter = "command";
        // Gives the base a function that selects the command's Id, which is checked as an Area id
        // against DocumentationEdit.
        base.objectIdPicker = (cmd) => cmd.Id;
    }
}
