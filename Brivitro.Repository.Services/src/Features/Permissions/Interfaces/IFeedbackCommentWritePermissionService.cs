using System.Threading.Tasks;
using static Brivitro.Persistence.Common.Enums.RoleActionType;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces;

/// <summary>
/// Write permission for feedback comments.
/// </summary>
public interface IFeedbackCommentWritePermissionService
{
    /// <summary>
    /// Used to check if user have permission to Edit/Delete comment based on permissions for object related to given comment. If object is delete method return true to allow the user to delete the comment.
    /// </summary>
    /// <param name="roleActions">given role actions will check user permission when object is found.</param>
    Task<bool> IsUserPermitted(int commentId, params RoleAction[] roleActions);
}
