/*
 * Checks role actions on feedback by resolving where the feedback lives. A feedback id is mapped
 * to its first link. With no link, the repository-wide permission service answers; otherwise the
 * factory picks the permission service for the linked object's class and checks the actions on its
 * ObjectId. IsUserPermitted and IsUserAnyPermitted follow the same path and differ only in which
 * check they call at the end; FeedbackDeletePermissionService relies on the latter.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Factories;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.DatabaseObjects;
public class FeedbackWritePermissionService : BaseService, IFeedbackWritePermissionService
{
  private readonly IPermissionService repositoryPermissionService;
  private readonly FeedbackPermissionServiceFactory feedbackPermissionServiceFactory;

  public FeedbackWritePermissionService(RepositoryDbContext repositoryContext,
      IPermissionService repositoryPermissionService, FeedbackPermissionServiceFactory feedbackPermissionServiceFactory)
      : base(repositoryContext)
  {
    this.repositoryPermissionService = repositoryPermissionService;
    this.feedbackPermissionServiceFactory = feedbackPermissionServiceFactory;
  }

  public async Task<bool> IsUserPermitted(int objectId, FeedbackObjectType objectClass, params RoleActionType.RoleAction[] roleActions)
  {
    // Skips the feedback lookup when the caller already knows the linked object and its type.
    return await feedbackPermissionServiceFactory.GetByLinkedObjectClass(objectClass)
        .IsUserPermittedToSpecificActionsAsync(objectId, roleActions);
  }

  public async Task<bool> IsUserPermitted(int id, params RoleActionType.RoleAction[] roleActions)
  {
    var linkedObject = await GetFeedbackLink(id);

    if (linkedObject is null)
    {
      // Feedback without a link is judged at repository level.
      return await repositoryPermissionService.IsUserPermittedAsync(roleActions);
    }

    return await GetPermissionService(linkedObject).IsUserPermittedToSpecificActionsAsync(linkedObject.ObjectId
        , roleActions);
  }

  public async Task<bool> IsUserAnyPermitted(int id, params RoleActionType.RoleAction[] roleActions)
  {
    var linkedObject = await GetFeedbackLink(id);

    if (linkedObject is null)
    {
      // Same fallback as above, but using the repository service's any-action check.
      return await repositoryPermissionService.IsUserAnyPermittedAsync(roleActions);
    }

    return await GetPermissionService(linkedObject).IsUserPermittedToAnySpecificActionsAsync(linkedObject.ObjectId,
        roleActions);
  }

  private async Task<FeedbackLinks> GetFeedbackLink(int id)
  {
    // Throws ObjectNotFoundException for an unknown id, so a null result means only that the
    // feedback exists but has no link.
    var feedback = await RepositoryContext.Feedback.Include(x => x.FeedbackLinks) 
        .FirstOrDefaultAsync(x => x.FeedbackId == id);
    if (feedback is null)
    {
      throw new ObjectNotFoundException();
    }

    // Only the first link is used; with several links, the one returned first decides.
    return feedback.FeedbackLinks.FirstOrDefault();
  }

  private IObjectPermissionService GetPermissionService(FeedbackLinks linkedObject)
  {
    // Shared by both id-based checks so that they pick the service the same way.
    return feedbackPermissionServiceFactory.GetByLinkedObjectClass(linkedObject);
  }
}
