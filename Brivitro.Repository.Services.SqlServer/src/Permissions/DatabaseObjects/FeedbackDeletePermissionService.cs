/*
 * Decides whether the current user may delete a feedback item. It builds a list of role actions
 * that would suffice and asks the feedback write permission service whether the user holds any of
 * them in the feedback's scope.
 */
using Brivitro.Persistence.Common.Enums;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Services;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.DatabaseObjects;

public class FeedbackDeletePermissionService : BaseService, IRepositoryFeedbackDeletePermissionService
{
  private readonly IFeedbackWritePermissionService repositoryFeedbackWritePermissionService;
  private readonly ICurrentUserService currentUserService;

  public FeedbackDeletePermissionService(RepositoryDbContext repositoryContext,
      ICurrentUserService currentUserService, IFeedbackWritePermissionService feedbackWritePermissionService) : base(repositoryContext)
  {
    repositoryFeedbackWritePermissionService = feedbackWritePermissionService;
    this.currentUserService = currentUserService;
  }

  public async Task<bool> IsUserPermitted(int feedbackId)
  {
    // Admin is always accepted.
    var sucessfullRoleActions = new List<RoleActionType.RoleAction>
        {
            RoleActionType.RoleAction.Admin
        };

    // CommunityView is added only for the feedback's author when every comment on it is also by
    // that author. All is true when there are no comments, so an author's uncommented feedback
    // qualifies, while a single reply from another user leaves only Admin.
    if (await RepositoryContext.Feedback.AnyAsync(x => x.FeedbackId == feedbackId && x.UserId == currentUserService.Id
        && x.FeedbackComments.All(c => c.UserId == x.UserId)))
      sucessfullRoleActions.Add(RoleActionType.RoleAction.CommunityView);

    return await repositoryFeedbackWritePermissionService
        .IsUserAnyPermitted(feedbackId, sucessfullRoleActions.ToArray());
  }
}
