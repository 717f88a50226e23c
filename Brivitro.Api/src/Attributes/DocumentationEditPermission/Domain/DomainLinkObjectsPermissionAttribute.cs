/*
 * Configures the generic permission base to check DocumentationEdit on a domain before objects are
 * linked, with the domain id taken from the LinkObjectsCommand bound as command.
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
/// Attribute for checking if there is permission to edit any of provided entries in LinkObjectsCommand.
/// </summary>
public class DomainLinkObjectsPermissionAttribute : BaseViewPermissionAttribute<LinkObjectsCommand>
{
    public DomainLinkObjectsPermissionAttribute(IAssetVisibilityCalculator assetVisibilityCalculator)
        : base(assetVisibilityCalculator, ObjectType.Domain, RoleAction.DocumentationEdit)
    {
        // The endpoint must name its LinkObjectsCommand parameter command, or the argument lookup
        // fails.
        base.requestParameter = "command";
        // Hands the base a function that returns the command's Id; with the Domain type above,
        // that Id is treated as a domain id.
        base.objectIdPicker = (cmd) => cmd.Id;
    }
}
