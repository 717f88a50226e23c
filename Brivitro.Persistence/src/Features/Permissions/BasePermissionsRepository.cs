/*
 * Merges permission rows per user by keeping the largest value of each flag across that user's
 * rows, so the strongest grant wins. GetFullPermissions does this in the database by unioning the
 * cached repository-wide rows with a caller query. The two ByUserId methods load rows into memory
 * and append one extra entry built from the current user's global permissions. The projections are
 * expression trees, so EF can translate them, and one is compiled for in-memory grouping.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Microsoft.EntityFrameworkCore;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Persistence.Features.Permissions;

internal class BasePermissionsRepository
{
    protected readonly CustomRepositoryContext customRepositoryContext;
    protected readonly IGlobalPermissionsRepository globalPermissionsRepository;
    /// <summary>
    /// Passed as the first constructor argument of the extra entry that the ByUserId methods build
    /// from global permissions.
    /// </summary>
    protected const int REPOSITORY_PERMISSION_ID = -1;

    public BasePermissionsRepository(CustomRepositoryContext customRepositoryContext, IGlobalPermissionsRepository globalPermissionsRepository)
    {
        this.customRepositoryContext = customRepositoryContext;
        this.globalPermissionsRepository = globalPermissionsRepository;
    }

    /// <summary>
    /// Cache rows are projected into PermissionObject so they can be unioned with the query, and
    /// Union drops identical rows. Grouping by UserId with max per flag then runs server-side, and
    /// ToListAsync executes it. Example: user 5 with WebAccess 0 in the cache and 1 in the query
    /// yields one object with WebAccess 1.
    /// </summary>
    protected async Task<IEnumerable<PermissionObject>> GetFullPermissions(IQueryable<PermissionObject> query)
        => await customRepositoryContext.CachePermissionsRepositoryFull
            .Select(GetPermissionObjectProjection())
            .Union(query)
            .GroupBy(x => x.UserId)
            .Select(GetGroupingProjection())
            .ToListAsync();

    /// <summary>
    /// The grouping projection is compiled because it runs over an in-memory sequence, which needs
    /// a delegate rather than an expression. The appended entry makes the sequence non-empty, so
    /// FirstOrDefault always returns a group. Only the first group, in order of first appearance,
    /// is returned, so rows for other users are dropped.
    /// </summary>
    protected async Task<PermissionObject> GetFullObjectPermissionsByUserId(IQueryable<PermissionObject> objectQuery)
    {
        List<PermissionObject> objectPermissions = await objectQuery.ToListAsync();
        IPermissionsFull globalPermission = await this.globalPermissionsRepository.GetByCurrentUserAsync();
        PermissionsObjectFullModel repository = new PermissionsObjectFullModel(REPOSITORY_PERMISSION_ID, globalPermission);
        return objectPermissions.Append(repository).GroupBy(perm => perm.UserId).Select(GetGroupingProjection().Compile()).FirstOrDefault();
    }

    /// <summary>
    /// Returns every loaded row unmerged, with the global-permissions entry last. Append gives a
    /// lazily built sequence over the list.
    /// </summary>
    protected async Task<IEnumerable<PermissionsObjectFullModel>> GetFullPermissionsByUserId(IQueryable<PermissionsObjectFullModel> objectQuery)
    {
        List<PermissionsObjectFullModel> objectPermissions = await objectQuery.ToListAsync();
        IPermissionsFull globalPermission = await this.globalPermissionsRepository.GetByCurrentUserAsync();
        PermissionsObjectFullModel repository = new PermissionsObjectFullModel(REPOSITORY_PERMISSION_ID, globalPermission);
        return objectPermissions.Append(repository);
    }

    /// <summary>
    /// Every flag must appear here, in GetPermissionObjectProjection and in
    /// GetPermissionListItemProjection. A flag left out of this initializer is not copied into the
    /// merged result.
    /// </summary>
    protected static Expression<Func<IGrouping<int, PermissionObject>, PermissionObject>> GetGroupingProjection()
    {
        return group => new PermissionObject
        {
            UserId = group.Key,
            WebAccess = group.Max(permission => permission.WebAccess),
            DocumentationView = group.Max(permission => permission.DocumentationView),
            DocumentationEdit = group.Max(permission => permission.DocumentationEdit),
            CommunityView = group.Max(permission => permission.CommunityView),
            CommunityEdit = group.Max(permission => permission.CommunityEdit),
            SourceConnectionView = group.Max(permission => permission.SourceConnectionView),
            ProfilingViewDistribution = group.Max(permission => permission.ProfilingViewDistribution),
            ProfilingViewData = group.Max(permission => permission.ProfilingViewData),
            ScriptsView = group.Max(permission => permission.ScriptsView),
            SchemaChangesView = group.Max(permission => permission.SchemaChangesView),
            AiDescriptionGenerate = group.Max(permission => permission.AiDescriptionGenerate),
            Admin = group.Max(permission => permission.Admin),
            HistoryView = group.Max(permission => permission.HistoryView),
            Badge = group.Max(permission => permission.Badge),
            ManageExternalQueries = group.Max(permission => permission.ManageExternalQueries)
        };
    }

    /// <summary>
    /// A field-by-field copy that gives the cache rows the same member-initialization shape as the
    /// caller's query, which lets the Union be translated to SQL.
    /// </summary>
    protected static Expression<Func<PermissionObject, PermissionObject>> GetPermissionObjectProjection()
    {
        return permission => new PermissionObject
        {
            UserId = permission.UserId,
            WebAccess = permission.WebAccess,
            DocumentationView = permission.DocumentationView,
            DocumentationEdit = permission.DocumentationEdit,
            CommunityView = permission.CommunityView,
            CommunityEdit = permission.CommunityEdit,
            SourceConnectionView = permission.SourceConnectionView,
            ProfilingViewDistribution = permission.ProfilingViewDistribution,
            ProfilingViewData = permission.ProfilingViewData,
            ScriptsView = permission.ScriptsView,
            SchemaChangesView = permission.SchemaChangesView,
            AiDescriptionGenerate = permission.AiDescriptionGenerate,
            Admin = permission.Admin,
            HistoryView = permission.HistoryView,
            Badge = permission.Badge,
            ManageExternalQueries = permission.ManageExternalQueries
        };
    }

    /// <summary>
    /// Maps any type derived from PermissionsObjectFullModel down to the base type, including
    /// ObjectId, so queries over derived types can be passed where
    /// IQueryable&lt;PermissionsObjectFullModel&gt; is expected.
    /// </summary>
    protected static Expression<Func<T, PermissionsObjectFullModel>> GetPermissionListItemProjection<T>()
        where T : PermissionsObjectFullModel
    {
        return permission => new PermissionsObjectFullModel
        {
            ObjectId = permission.ObjectId,
            UserId = permission.UserId,
            WebAccess = permission.WebAccess,
            DocumentationView = permission.DocumentationView,
            DocumentationEdit = permission.DocumentationEdit,
            CommunityView = permission.CommunityView,
            CommunityEdit = permission.CommunityEdit,
            SourceConnectionView = permission.SourceConnectionView,
            ProfilingViewDistribution = permission.ProfilingViewDistribution,
            ProfilingViewData = permission.ProfilingViewData,
            ScriptsView = permission.ScriptsView,
            SchemaChangesView = permission.SchemaChangesView,
            AiDescriptionGenerate = permission.AiDescriptionGenerate,
            Admin = permission.Admin,
            HistoryView = permission.HistoryView,
            Badge = permission.Badge,
            ManageExternalQueries = permission.ManageExternalQueries
        };
    }
}
