/*
 * Guards report schema-update endpoints by handing the report permission service and the single
 * SchemaChangesView action to BasePermissionAttribute.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.SchemaChangesView;

public class ReportSchemaUpdatesViewAttribute : BasePermissionAttribute
{
    /// <summary>
    /// Despite the parameter name, the declared type IReportPermissionService decides which service
    /// runs the check.
    /// </summary>
    public ReportSchemaUpdatesViewAttribute(IReportPermissionService schemaUpdatePermissionService)
        : base(schemaUpdatePermissionService, new[]
        {
            RoleActionType.RoleAction.SchemaChangesView
        })
    {
        // The only difference from ReportsSchemaChangesViewAttribute: the id is expected under
        // objectId.
        idParam = "objectId";
    }
}
