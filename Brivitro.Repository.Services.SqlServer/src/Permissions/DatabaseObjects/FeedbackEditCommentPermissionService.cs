/*
 * Decides whether the current user may edit feedback, given either the linked object directly or a
 * feedback id. For an object and class, FeedbackPermissionServiceFactory chooses the permission
 * service, which checks the role actions. For a feedback id, the feedback's first link selects the
 * scope, and PermissionTools.CanModifyFeedback weighs the permissions against the feedback's
 * author.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Application.Features.Permissions.Tools;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Factories;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.DatabaseObjects;

public class FeedbackEditCommentPermissionService : BaseService, IFeedbackEditCommentPermissionService
{
  private readonly ICurrentUserService currentUserService;
  private readonly FeedbackPermissionServiceFactory feedbackPermissionServiceFactory;

  public FeedbackEditCommentPermissionService(RepositoryDbContext repositoryContext,
      ICurrentUserService currentUserService, FeedbackPermissionServiceFactory feedbackPermissionServiceFactory)
      : base(repositoryContext)
  {
    this.currentUserService = currentUserService;
    this.feedbackPermissionServiceFactory = feedbackPermissionServiceFactory;
  }

  public async Task<bool> IsUserPermitted(int objectId, FeedbackObjectType objectClass,
      params RoleActionType.RoleAction[] roleActions)
  {
    // The factory maps the feedback object type to a permission service, which checks the given
    // actions on objectId.
    return await feedbackPermissionServiceFactory.GetByLinkedObjectClass(objectClass)
        .IsUserPermittedToSpecificActionsAsync(objectId, roleActions);
  }

  public async Task<bool> IsUserPermitted(int id, params RoleActionType.RoleAction[] roleActions)
  {
    // Links are eager-loaded because the first one is read from memory; an unknown id raises
    // ObjectNotFoundException.
    var feedback = await RepositoryContext.Feedback
        .Include(x => x.FeedbackLinks)
        .FirstOrDefaultAsync(x => x.FeedbackId == id);

    if (feedback is null)
    {
      throw new ObjectNotFoundException();
    }

    var linkedObject = feedback.FeedbackLinks.FirstOrDefault();

    if (linkedObject is null)
    {
      var repositoryPermission = await RepositoryContext.CachePermissionsRepositoryFull.FirstOrDefaultAsync(r => r.UserId == currentUserService.Id);
      // Unlinked feedback falls back to the current user's cached repository-wide permissions,
      // which may be null.
      return PermissionTools.CanModifyFeedback(repositoryPermission, currentUserService.Id, feedback.UserId);
    }

    var permissionService = feedbackPermissionServiceFactory.GetByLinkedObjectClass(linkedObject);

    var feedbackPermission = await permissionService.GetObjectPermissionsAsync(linkedObject.ObjectId);

    // Here the feedback's author, not a comment's author, is compared with the current user.
    return PermissionTools.CanModifyFeedback(feedbackPermission, currentUserService.Id, feedback.UserId);
  }
}
