/*
 * Checks, before an action runs, whether the caller may edit a feedback item, taking its ID from
 * the request value that idParam names and leaving the decision to the injected feedback edit
 * permission service.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using System.Threading.Tasks;

namespace Brivitro.Api.Attributes.CommunityEditManage;

/// <summary>
/// Edit check for feedback, keyed on "feedbackId", passing FeedbackComment and Admin as the
/// accepted actions.
/// </summary>
public class CommunityEditPermissionAttribute : BasePermissionAttribute
{
    private readonly IFeedbackEditCommentPermissionService feedbackEditCommentPermissionService;

    public CommunityEditPermissionAttribute(IFeedbackEditCommentPermissionService feedbackEditCommentPermissionService)
    {
        idParam = "feedbackId";
        this.feedbackEditCommentPermissionService = feedbackEditCommentPermissionService;
    }

    protected override async Task<bool> HasPermission(int id)
    {
        // Both actions go to the service in one call, so how they are combined is decided there.
        var actions = new RoleActionType.RoleAction[] { RoleActionType.RoleAction.CommunityEdit, RoleActionType.RoleAction.Admin };
        return await feedbackEditCommentPermissionService.IsUserPermitted(id, actions);
    }
}
