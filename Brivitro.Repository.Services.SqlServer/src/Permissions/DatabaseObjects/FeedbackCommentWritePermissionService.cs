/*
 * Decides whether the current user may modify a feedback comment. The comment is loaded with its
 * feedback and the feedback's links, and the first link, if any, picks the permission scope.
 * Feedback with no link is judged against the user's repository-wide cached permissions, and
 * linked feedback against the permissions on the linked object. In both cases
 * PermissionTools.CanModifyFeedback compares the current user with the comment's author.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Application.Features.Permissions.Tools;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Factories;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.DatabaseObjects;
public class FeedbackCommentWritePermissionService : BaseService, IFeedbackCommentWritePermissionService
{
  private readonly ICurrentUserService currentUserService;
  private readonly FeedbackPermissionServiceFactory feedbackPermissionServiceFactory;

  public FeedbackCommentWritePermissionService(RepositoryDbContext repositoryContext,
      ICurrentUserService currentUserService, FeedbackPermissionServiceFactory feedbackPermissionServiceFactory) : base(repositoryContext)
  {
    this.currentUserService = currentUserService;
    this.feedbackPermissionServiceFactory = feedbackPermissionServiceFactory;
  }

  public async Task<bool> IsUserPermitted(int commentId, params RoleActionType.RoleAction[] roleActions)
  {
    // Feedback and FeedbackLinks are eager-loaded because the link is read from memory below.
    var comment = await RepositoryContext.FeedbackComments
        .Include(x => x.Feedback)
        .ThenInclude(x => x.FeedbackLinks)
        .FirstOrDefaultAsync(x => x.CommentId == commentId);

    if (comment is null)
    {
      throw new ObjectNotFoundException();
    }

    // Only the first link is considered; a feedback with several links is judged by whichever one
    // is returned first.
    var linkedObject = comment?.Feedback?.FeedbackLinks?.FirstOrDefault();

    if (linkedObject is null)
    {
      // The cached row may be null when the user has none; it is passed on as is.
      var repositoryPermission = await RepositoryContext.CachePermissionsRepositoryFull.FirstOrDefaultAsync(r => r.UserId == currentUserService.Id);
      return PermissionTools.CanModifyFeedback(repositoryPermission, currentUserService.Id, comment.UserId);
    }

    var permissionService = feedbackPermissionServiceFactory.GetByLinkedObjectClass(linkedObject);

    // The linked object's ObjectId, not the comment id, is the key for the permission lookup.
    var feedbackPermission = await permissionService.GetObjectPermissionsAsync(linkedObject.ObjectId);

    return PermissionTools.CanModifyFeedback(feedbackPermission, currentUserService.Id, comment.UserId);
  }
}
