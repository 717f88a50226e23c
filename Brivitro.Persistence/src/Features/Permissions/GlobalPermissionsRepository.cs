using Microsoft.EntityFrameworkCore;
using Brivitro.MaterializedCacheRecalculator.Cache;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;

namespace Brivitro.Persistence.Features.Permissions;

/// <summary>
/// Provides permissions from materialized view using user id pulled from repository context db.
/// Permissions returned for this class should be applied either in loops (e.g., iterate over results and filter each item)
/// or to item queries (e.g., IQueryable that sees flat entities like database, table, column) so every entity has its own set of permissions applied, so every item is affected equally.
/// When recursion is involved (e.g., folders) separate specialized query provider should be created.
/// <br />
/// DO NOT:
/// use it to filter collections with subcollections (e.g., objects with their properties, IncludeFromCache(4, RepositoryCacheObjects.Versions))
///
/// Easiest way to avoid this, if we can rewrite it, is to change filters - filter by entity not collection.
/// Example problematic:
/// List&lt;DatabasesModel&gt; databasesWithTables =
/// 	await Queryable
/// 	.IncludeFromCache(objectExportModel.RepositoryId, RepositoryCacheObjects.Tables)
/// 	.ThenIncludeFromCache(RepositoryCacheObjects.Columns)
/// 	.Where(w => w.DatabaseId == databaseId &amp;&amp; w.Tables.SelectMany(tw => tw.Columns).Where(cw => cw.DevelopmentStepId != (int)DevelopmentStepEnumModel.Deleted).Any())
/// 	.Select(s => new DatabasesModel
/// 	{
/// 		Tables = s.Tables.Select(t => new TablesModel
/// 		{
/// 			Columns = t.Columns.Where(c => c.DevelopmentStepId != (int)DevelopmentStepEnumModel.Deleted).ToList()
/// 		}).ToList()
/// 	})
/// 	.ToListAsync();
/// Example fixed:
/// List&lt;DatabasesModel&gt; databasesWithTables =
/// 	await Queryable
/// 		.IncludeFromCache(objectExportModel.RepositoryId, RepositoryCacheObjects.Tables)
/// 		.ThenIncludeFromCache(RepositoryCacheObjects.Columns)
/// 		.Where(w =&gt; w.DatabaseId == databaseId)
/// 		.ToListAsync()
/// databasesWithTables = databasesWithTables.Where(w =&gt; w.Tables.SelectMany(tw =&gt; tw.Columns).Where(cw =&gt; cw.DevelopmentStepId != (int)DevelopmentStepEnumModel.Deleted).Any());
/// </summary>
public class GlobalPermissionsRepository : IGlobalPermissionsRepository
{
	private readonly IRepositoryPermissionsMemoryCache repositoryPermissionsMemoryCache;
	private readonly CustomRepositoryContext customRepositoryContext;
	private readonly IBaseCurrentUserService currentUserService;

	public GlobalPermissionsRepository(
		IRepositoryPermissionsMemoryCache repositoryPermissionsMemoryCache,
		CustomRepositoryContext customRepositoryContext,
		IBaseCurrentUserService currentUserService)
	{
		this.repositoryPermissionsMemoryCache = repositoryPermissionsMemoryCache;
		this.customRepositoryContext = customRepositoryContext;
		this.currentUserService = currentUserService;
	}

	/// <summary>
	/// Results are cached per user id, so the database is read only on a cache miss for that user.
	/// </summary>
	public Task<IPermissionsFull> GetByCurrentUserAsync(CancellationToken ct = default)
	{
		// The id is captured once so the cache key and the query inside the factory always use the
		// same user.
		var contextUserId = currentUserService.Id;

		// The token is used only by the query inside the factory; a cached hit ignores it.
		return repositoryPermissionsMemoryCache.GetOrCreateAsync(contextUserId, async () =>
		{
			var permissions = await customRepositoryContext.CachePermissionsRepositoryFull
				.FirstOrDefaultAsync(r => r.UserId == contextUserId, ct);

			return GetValidPermissionObject(contextUserId, permissions);
		});
	}

	/// <summary>
	/// Synchronous twin of GetByCurrentUserAsync sharing the same per-user cache, so either call
	/// can fill it for the other.
	/// </summary>
	public IPermissionsFull GetByCurrentUser()
	{
		var contextUserId = currentUserService.Id;

		return repositoryPermissionsMemoryCache.GetOrCreate(contextUserId, () =>
		{
			var permissions =
				customRepositoryContext.CachePermissionsRepositoryFull.FirstOrDefault(r => r.UserId == contextUserId);

			return GetValidPermissionObject(contextUserId, permissions);
		});
	}

	/// <summary>
	/// Normalizes a row before caching: edit right implies view right, and a missing row becomes an
	/// empty PermissionObject carrying only the user id, so callers never get null.
	/// </summary>
	private IPermissionsFull GetValidPermissionObject(int userId, CachePermissionsRepositoryFull permissions)
	{
		if (permissions is not null)
		{
			if (permissions.DocumentationEdit == 1)
			{
				// Changes the fetched entity in place; the cached object then reports view
				// whenever edit is 1.
				permissions.DocumentationView = 1;
			}
		}

		return permissions ?? new PermissionObject { UserId = userId };
	}
}
