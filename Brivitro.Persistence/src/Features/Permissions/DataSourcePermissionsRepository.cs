/*
 * Answers database-level permission questions by filtering cached permission sets on the context
 * and passing the resulting queries to base-class helpers that build permission results. Most
 * methods restrict rows to currentUserService.Id, while GetDatabasePermissionsCollectionAsync
 * returns rows for every user of one database. The documentation-view lookup combines per-database
 * rows with a repository-level marker. The children check hands its visibility logic to the
 * injected data source query provider.
 */
#nullable enable

using Brivitro.Persistence.Features.Base;
using Brivitro.Persistence.Features.DataSources;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;
using Sieve.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Persistence.Features.Permissions;

internal class DataSourcePermissionsRepository : BasePermissionsRepository, IDataSourcePermissionsRepository, IAssetViewPermissionsRepository
{
    private IBaseCurrentUserService currentUserService { get; set; }
    private IDataSourceQueryProvider dataSourceQueryProvider { get; set; }

    public DataSourcePermissionsRepository(CustomRepositoryContext customRepositoryContext,
        IBaseCurrentUserService currentUserService,
        IGlobalPermissionsRepository globalPermissionsRepository,
        IDataSourceQueryProvider dataSourceQueryProvider)
        : base(customRepositoryContext, globalPermissionsRepository)
    {
        this.currentUserService = currentUserService;
        this.dataSourceQueryProvider = dataSourceQueryProvider;
    }

    public async Task<PermissionObject> GetDatabasePermissionsByCurrentUserIdAsync(int databaseId)
    {
        // Rows are filtered by both database and current user before projection, and the base
        // helper folds them into a single PermissionObject.
        var databasePermissionsByUserIdQuery = customRepositoryContext.CachePermissionsDatabasesFull.Where(c => c.ObjectId == databaseId && c.UserId == currentUserService.Id).Select(GetPermissionObjectProjection());

        return await GetFullObjectPermissionsByUserId(databasePermissionsByUserIdQuery);
    }
    public async Task<IEnumerable<PermissionObject>> GetDatabasePermissionsCollectionAsync(int databaseId)
    {
        // With no user filter, this returns the permission rows of every user who has an entry for
        // the database.
        var databasePermissionsByUserIdQuery = customRepositoryContext.CachePermissionsDatabasesFull.Where(c => c.ObjectId == databaseId).Select(GetPermissionObjectProjection());
        return await GetFullPermissions(databasePermissionsByUserIdQuery);
    }
    public async Task<IEnumerable<PermissionsObjectFullModel>> GetDatabasesPermissionsByCurrentUserIdAsync(IEnumerable<int> databaseIds)
    {
        // Contains becomes an IN filter in the database query, so an empty databaseIds yields no
        // rows.
        var databasesPermissionsByUserIdQuery = customRepositoryContext.CachePermissionsDatabasesFull.Where(c => databaseIds.Contains(c.ObjectId) && c.UserId == currentUserService.Id);

        return await GetFullPermissionsByUserId(databasesPermissionsByUserIdQuery);
    }

    public Task<IEnumerable<IntResult>> GetDatabaseDocumentationViewByCurrentUserIdAsync(IEnumerable<int> databaseIds)
    {
        var databasePermissionsByUserIdQuery = customRepositoryContext.CachePermissionsDatabases.Where(c => databaseIds.Contains(c.ObjectId) && c.UserId == currentUserService.Id).Select(x => new IntResult()
        {
            Result = x.ObjectId
        });
        // Each repository-level permission row for the user becomes a -1 marker, so the result can
        // hold -1 alongside real database ids.
        var repositoryPermissionQuery = customRepositoryContext.CachePermissionsRepository.Where(x => x.UserId == currentUserService.Id).Select(x => new IntResult
        {
            Result = -1
        });

        // Union drops duplicates, so -1 and each id appear at most once; the query is deferred and
        // only runs when the caller enumerates it.
        return Task.FromResult((databasePermissionsByUserIdQuery.Union(repositoryPermissionQuery)) as IEnumerable<IntResult>);
    }

    public async Task<bool> HasItselfOrAnyChildrenDocumentationViewAsync(int dataSourceId, CancellationToken cancellationToken = default)
    {
        // The provider builds a query for this database that keeps it only if it or a child passes
        // the visibility filter.
        var databaseQuery = await dataSourceQueryProvider.GetBaseQueryWithAnyChildVisibilityFilterAsync(database => database.DatabaseId == dataSourceId, cancellationToken);

        return await databaseQuery.AnyAsync(cancellationToken);
    }
}
