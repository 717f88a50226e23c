/*
 * Answers whether the current user holds documentation-view permission anywhere, by checking the
 * cached permission sets at repository, database, area and domain level. The user id comes from
 * the injected current-user service, and the four checks are composed into a single query.
 */
using Brivitro.Persistence.Common.Enums;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Settings;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.DatabaseObjects;

public class ClassificationPermissionService : IClassificationPermissionService
{
  private readonly RepositoryDbContext repositoryDbContext;
  private readonly ICurrentUserService currentUserService;

  public ClassificationPermissionService(RepositoryDbContext repositoryDbContext,
      ICurrentUserService currentUserService)
  {
    this.repositoryDbContext = repositoryDbContext;
    this.currentUserService = currentUserService;
  }

  public async Task<bool> IsUserPermittedAsync(RoleActionType.RoleAction roleAction)
  {
    // Each source is filtered to the current user's rows with DocumentationView equal to 1 and
    // projected to that value, so Union collapses them to at most one distinct value. AnyAsync is
    // true when at least one level grants the flag; for example, a database-level grant alone is
    // enough.
    return await repositoryDbContext.CachePermissionsRepositoryFull.Where(x => x.UserId == currentUserService.Id && x.DocumentationView == 1).Select(x => x.DocumentationView)
        .Union(repositoryDbContext.CachePermissionsDatabasesFull.Where(x => x.UserId == currentUserService.Id && x.DocumentationView == 1).Select(x => x.DocumentationView))
        .Union(repositoryDbContext.PermissionsAreasFullV.Where(x => x.UserId == currentUserService.Id && x.DocumentationView == 1).Select(x => x.DocumentationView))
        .Union(repositoryDbContext.CachePermissionsDomainsFull.Where(x => x.UserId == currentUserService.Id && x.DocumentationView == 1).Select(x => x.DocumentationView))
        .AnyAsync();
  }
}
