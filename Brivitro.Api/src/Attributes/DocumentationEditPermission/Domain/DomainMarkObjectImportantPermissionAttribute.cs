/*
 * Configures the generic permission base to require DocumentationEdit on a domain before a link is
 * marked important, reading the domain id from the MarkLinkImportantCommand argument.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Api.Attributes.DocumentationViewPermission;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.Command;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using System;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.Domain;

/// <summary>
/// Attribute for checking if there is permission to edit any of provided entries in MarkLinkImportantCommand.
/// </summary>
public class DomainMarkObjectImportantPermissionAttribute : BaseViewPermissionAttribute<MarkLinkImportantCommand>
{
    public DomainMarkObjectImportantPermissionAttribute(IAssetVisibilityCalculator assetVisibilityCalculator)
        : base(assetVisibilityCalculator, ObjectType.Domain, RoleAction.DocumentationEdit)
    {
        // The endpoint must bind its MarkLinkImportantCommand under the name command.
        base.requestParameter = "command";
        // Gives the base a function that selects the command's Id, which is then checked as a
        // Domain id against DocumentationEdit.
        base.objectIdPicker = (cmd) => cmd.Id;
    }
}
