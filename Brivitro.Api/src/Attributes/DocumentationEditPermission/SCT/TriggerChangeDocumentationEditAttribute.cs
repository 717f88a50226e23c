/*
 * Pairs the trigger-changes permission service with the DocumentationEdit action and passes both
 * to the SCTDocumentationEditAttribute base. The class adds no logic of its own.
 */
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.DocumentationEditPermission.SCT;

public class TriggerChangeDocumentationEditAttribute : SCTDocumentationEditAttribute
{
    public TriggerChangeDocumentationEditAttribute(ITriggerChangesPermissionSerivce triggerChangesPermissionSerivce) : base(triggerChangesPermissionSerivce, RoleActionType.RoleAction.DocumentationEdit) { }
}
