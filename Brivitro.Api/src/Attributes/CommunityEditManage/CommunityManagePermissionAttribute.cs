/*
 * Checks management of feedback. With idParam set to feedbackId, the override asks the feedback
 * write-permission service whether the user holds Admin on that feedback.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using System.Threading.Tasks;

namespace Brivitro.Api.Attributes.CommunityEditManage;

public class CommunityManagePermissionAttribute : BasePermissionAttribute
{
    private readonly IFeedbackWritePermissionService feedbackWritePermissionService;

    public CommunityManagePermissionAttribute(IFeedbackWritePermissionService feedbackWritePermissionService)
    {
        idParam = "feedbackId";
        this.feedbackWritePermissionService = feedbackWritePermissionService;
    }

    protected override async Task<bool> HasPermission(int id)
    {
        // Only Admin is passed here, whereas the add filters pass CommunityEdit to the same
        // service.
        var role = RoleActionType.RoleAction.Admin;
        return await feedbackWritePermissionService.IsUserPermitted(id, role);
    }
}
