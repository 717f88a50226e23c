/*
 * Guards report change endpoints with the SchemaChangesView role action, checked by the report
 * changes permission service passed to the base attribute.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;

namespace Brivitro.Api.Attributes.SchemaChangesView;

public class ReportChangesViewAttribute : BasePermissionAttribute
{
    public ReportChangesViewAttribute(IReportChangesPermissionService reportChangesPermissionSerivce)
        : base(reportChangesPermissionSerivce, new[]
        {
            RoleActionType.RoleAction.SchemaChangesView
        })
    {
    }
}
