/*
 * Guards glossary entry documentation edits: the base permission attribute checks
 * DocumentationEdit through the glossary entries permission service, using its own default id
 * lookup.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes.DocumentationEditPermission;

public class GlossaryEntryEditPermissionAttribute : BasePermissionAttribute
{
    public GlossaryEntryEditPermissionAttribute(IGlossaryEntriesPermissionService glossaryEntriesPermissionService) : base(glossaryEntriesPermissionService, RoleActionType.RoleAction.DocumentationEdit) { }
}
