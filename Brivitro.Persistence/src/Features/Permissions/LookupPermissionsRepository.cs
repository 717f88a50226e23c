/*
 * Reads lookup permissions from the PermissionsLookupsFullV set. Each method filters by object id,
 * and the per-user methods also filter by the current user's id. It then projects the rows with an
 * inherited projection and returns the task from an inherited helper without awaiting it. The
 * context and the global permissions repository are passed to the base class, which uses them.
 */
using Brivitro.MaterializedCacheRecalculator.Cache;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Persistence.Features.Permissions;

internal class LookupPermissionsRepository : BasePermissionsRepository, ILookupPermissionsRepository
{
	private readonly IBaseCurrentUserService currentUserService;

	public LookupPermissionsRepository(CustomRepositoryContext customRepositoryContext, 
		IBaseCurrentUserService currentUserService,
		IGlobalPermissionsRepository globalPermissionsRepository) : base(customRepositoryContext, globalPermissionsRepository)
	{
		this.currentUserService = currentUserService;
	}

	public Task<PermissionObject> GetLookupPermissionsByCurrentUserIdAsync(int lookupId)
	{
		// Filtering by both the lookup id and the current user leaves only that pair's rows for
		// the helper, which returns one PermissionObject.
		var baseObjectPermissionsQuery = customRepositoryContext.PermissionsLookupsFullV
			.Where(c => 
				c.ObjectId == lookupId && 
				c.UserId == currentUserService.Id)
			.Select(GetPermissionObjectProjection());

		return GetFullObjectPermissionsByUserId(baseObjectPermissionsQuery);
	}

	public Task<IEnumerable<PermissionsObjectFullModel>> GetLookupsPermissionsByCurrentUserIdAsync(IEnumerable<int> lookupIds)
	{
		// This projects into PermissionsLookupsFullV rather than PermissionsObjectFullModel. Ids
		// without a row for the current user give no item, and an empty id list gives no rows.
		var query = customRepositoryContext.PermissionsLookupsFullV
			.Where(c => 
				lookupIds.Contains(c.ObjectId) && 
				c.UserId == currentUserService.Id)
			.Select(GetPermissionListItemProjection<PermissionsLookupsFullV>());

		return GetFullPermissionsByUserId(query);
	}

	/// <summary>
	/// Like the domain collection method, this keeps the rows of all users.
	/// </summary>
	public Task<IEnumerable<PermissionObject>> GetLookupPermissionsCollectionAsync(int lookupId)
	{
		// Each matching row becomes its own PermissionObject, so one lookup can yield several
		// entries.
		var query = customRepositoryContext.PermissionsLookupsFullV
			.Where(l => l.ObjectId == lookupId)
			.Select(GetPermissionObjectProjection());

		return GetFullPermissions(query);
	}
}
