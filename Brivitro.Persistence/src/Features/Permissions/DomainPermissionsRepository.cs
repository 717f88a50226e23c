/*
 * Answers permission questions about domains. The per-domain methods filter
 * CachePermissionsDomainsFull by object id and, except for the collection method, by the current
 * user's id. They then project the rows and hand the query, still not run, to an inherited helper
 * that runs it. The two documentation checks instead get a filtered domain query from
 * IDomainsQueryProvider and ask whether it returns any row.
 */
using Microsoft.EntityFrameworkCore;
using Brivitro.CommonModels.Models.Features.Domains;
using static Brivitro.CommonModels.Models.Features.Domains.DomainType;
using Brivitro.MaterializedCacheRecalculator.Cache;
using Brivitro.Persistence.Features.Domains.Interfaces;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;

namespace Brivitro.Persistence.Features.Permissions;

internal class DomainPermissionsRepository :
	BasePermissionsRepository,
	IDomainPermissionsRepository,
	IAssetViewPermissionsRepository
{
	private IBaseCurrentUserService currentUserService;
	private IDomainsQueryProvider domainsQueryProvider;

	public DomainPermissionsRepository(
		CustomRepositoryContext customRepositoryContext,
		IBaseCurrentUserService currentUserService,
		IGlobalPermissionsRepository globalPermissionsRepository,
		IDomainsQueryProvider domainsQueryProvider
		) : base(
			customRepositoryContext,
			globalPermissionsRepository
			)
	{
		this.currentUserService = currentUserService;
		this.domainsQueryProvider = domainsQueryProvider;
	}

	public async Task<bool> HasItselfOrAnyChildrenDocumentationEditAsync(DomainTypeEnum domainType, CancellationToken cancellationToken = default)
	{
		// The enum is turned into its string form because the filter compares it with the string
		// Type column.
		string stringDomainType = DomainType.TypeToString(domainType);

		// The inner await yields the filtered query and AnyAsync runs it. The result is true when
		// at least one domain of this type passes the provider's documentation-edit filter for
		// itself or its children.
		return await (await domainsQueryProvider.GetBaseQueryWithAnyChildDocumentationEditFilterAsync(domain => domain.Type == stringDomainType, cancellationToken))
			.AnyAsync(cancellationToken);
	}

	public async Task<PermissionObject> GetDomainPermissionsByCurrentUserIdAsync(int domainId)
	{
		// Matching both ObjectId and UserId narrows the rows to this domain and the current user
		// before the helper builds one PermissionObject.
		var baseObjectPermissionsQuery = customRepositoryContext.CachePermissionsDomainsFull
			.Where(c =>
				c.ObjectId == domainId &&
				c.UserId == currentUserService.Id)
			.Select(GetPermissionObjectProjection());

		return await GetFullObjectPermissionsByUserId(baseObjectPermissionsQuery);
	}

	public async Task<IEnumerable<PermissionObject>> GetDomainPermissionsCollectionAsync(int domainId)
	{
		// With no user filter, the helper gets one projected row for each user the view lists for
		// this domain.
		var query = customRepositoryContext.CachePermissionsDomainsFull
			.Where(d => d.ObjectId == domainId)
			.Select(GetPermissionObjectProjection());

		return await GetFullPermissions(query);
	}

	public Task<IEnumerable<PermissionsObjectFullModel>> GetDomainsPermissionsByCurrentUserIdAsync(IEnumerable<int> domainIds)
	{
		// Contains becomes a set test in the query, so an id with no row for the current user
		// gives no item, and an empty id list gives no rows.
		var query = customRepositoryContext.CachePermissionsDomainsFull
			.Where(c =>
				domainIds.Contains(c.ObjectId) &&
				c.UserId == currentUserService.Id)
			.Select(GetPermissionListItemProjection<PermissionsObjectFullModel>());

		// The helper's task is returned directly, with no await in this method.
		return GetFullPermissionsByUserId(query);
	}

	public async Task<bool> HasItselfOrAnyChildrenDocumentationViewAsync(
		int domainId,
		CancellationToken cancellationToken = new CancellationToken())
	{
		// This follows the same pattern as the edit check, but matches a single domain by DomainId
		// and uses the view filter.
		return await (await domainsQueryProvider.GetBaseQueryWithAnyChildDocumentationViewFilterAsync(domain => domain.DomainId == domainId, cancellationToken))
			.AnyAsync();
	}
}
