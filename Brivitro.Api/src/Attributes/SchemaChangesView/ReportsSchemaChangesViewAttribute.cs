/*
 * Guards report schema-change endpoints with the SchemaChangesView role action, checked through
 * the report permission service given to the base.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Api.Attributes.SchemaChangesView;

public class ReportsSchemaChangesViewAttribute : BasePermissionAttribute
{
    public ReportsSchemaChangesViewAttribute(IReportPermissionService reportPermissionService)
        : base(reportPermissionService, new[]
        {
            RoleActionType.RoleAction.SchemaChangesView
        })
    {
    }
}
