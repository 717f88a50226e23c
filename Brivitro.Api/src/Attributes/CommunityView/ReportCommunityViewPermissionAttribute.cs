/*
 * Gates an endpoint on CommunityView rights for a report. The decision is made by the injected
 * report permission service, which is held in the shared permission base class.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Api.Attributes.DocumentationViewPermission;
using Brivitro.Persistence.Common.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Api.Attributes.CommunityView;

public class ReportCommunityViewPermissionAttribute : BasePermissionAttribute
{
    public ReportCommunityViewPermissionAttribute(IReportPermissionService reportPermissionService) : base(reportPermissionService, RoleAction.CommunityView)
    {
    }
}
