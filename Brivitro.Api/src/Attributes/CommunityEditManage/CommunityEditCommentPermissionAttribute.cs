/*
 * Checks editing of a feedback comment. The constructor sets idParam to commentId, and the
 * override passes that ID with both CommunityEdit and Admin to the comment write-permission
 * service.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using System.Threading.Tasks;

namespace Brivitro.Api.Attributes.CommunityEditManage;

public class CommunityEditCommentPermissionAttribute : BasePermissionAttribute
{
    private readonly IFeedbackCommentWritePermissionService feedbackCommentWritePermissionService;

    public CommunityEditCommentPermissionAttribute(IFeedbackCommentWritePermissionService feedbackCommentWritePermissionService)
    {
        idParam = "commentId";
        this.feedbackCommentWritePermissionService = feedbackCommentWritePermissionService;
    }

    protected override async Task<bool> HasPermission(int id)
    {
        // How the two role actions combine is decided by the service, not here.
        return await feedbackCommentWritePermissionService.IsUserPermitted(id, RoleActionType.RoleAction.CommunityEdit, RoleActionType.RoleAction.Admin);
    }
}
