/*
 * Answers two yes-or-no questions for the current user from four permission sets, repository,
 * databases, areas and domains, each with per-user flag columns. Both methods try the sets in that
 * order.
 */
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Settings;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.DatabaseObjects;

/// <summary>
/// Tells whether the current user holds a view right on at least one object: at the repository,
/// database, area or domain level.
/// </summary>
public class PermissionAnyObjectService : IPermissionAnyObjectService
{
  private readonly RepositoryDbContext repositoryDbContext;
  private readonly ICurrentUserService currentUserService;

  public PermissionAnyObjectService(RepositoryDbContext repositoryDbContext,
      ICurrentUserService currentUserService)
  {
    this.repositoryDbContext = repositoryDbContext;
    this.currentUserService = currentUserService;
  }

  public async Task<bool> HasAnyPermissionToScriptsView()
  {
    // The user id is read once into a local, which all four query lambdas capture.
    var userId = currentUserService.Id;
    // Each AnyAsync is its own database query, and || stops at the first true. A repository-level
    // grant ends the check after one query, while a user with no grant costs four. A flag counts
    // only when it equals 1.
    return await repositoryDbContext.CachePermissionsRepositoryFull.AnyAsync(x => x.UserId == userId && x.ScriptsView == 1)
        || await repositoryDbContext.CachePermissionsDatabasesFull.AnyAsync(x => x.UserId == userId && x.ScriptsView == 1)
        || await repositoryDbContext.PermissionsAreasFullV.AnyAsync(x => x.UserId == userId && x.ScriptsView == 1)
        || await repositoryDbContext.CachePermissionsDomainsFull.AnyAsync(x => x.UserId == userId && x.ScriptsView == 1);
  }

  public async Task<bool> HasAnyPermissionToSourceConnectionView()
  {
    var userId = currentUserService.Id;
    // Same order and stopping rule as the scripts check, for the SourceConnectionView flag.
    return await repositoryDbContext.CachePermissionsRepositoryFull.AnyAsync(x => x.UserId == userId && x.SourceConnectionView == 1)
        || await repositoryDbContext.CachePermissionsDatabasesFull.AnyAsync(x => x.UserId == userId && x.SourceConnectionView == 1)
        || await repositoryDbContext.PermissionsAreasFullV.AnyAsync(x => x.UserId == userId && x.SourceConnectionView == 1)
        || await repositoryDbContext.CachePermissionsDomainsFull.AnyAsync(x => x.UserId == userId && x.SourceConnectionView == 1);
  }
}
