/*
 * Turns permission rows into per-user grants once per call (GetGrantsAsync), then rebuilds the
 * cache tables of the requested scope from that list. These are the repository tables, the
 * database table, the domain and area tables, and on a full run the area ancestor table. Each
 * table is replaced on its own through CacheTableWriter, deleting all rows and inserting the new
 * ones. After Recalculate or RecalculateAll, the per-user repository permission memory cache is
 * cleared. Only users with at least one grant get rows; a user reached by no permission has none
 * in any table.
 */
using Brivitro.MaterializedCacheRecalculator.Cache;
using Brivitro.MaterializedCacheRecalculator.Common;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.MaterializedCacheRecalculator.CachePermissions;

/// <summary>
/// Recomputes the permission cache tables from the rows of permissions, role_actions and users_user_groups.
/// A permission row grants its role's actions to a user (user_type USER) or to every member of a group
/// (user_type GROUP), on one scope: object_type REPOSITORY (the whole repository), or DATABASE, DOMAIN or
/// AREA with database_id holding the id of that database, domain or area. A repository grant reaches every
/// object; edit implies view.
/// </summary>
public class PermissionRecalculationService : IPermissionRecalculationService
{
    /// <summary>
    /// Scope names as stored upper-case in the grants; Recalculate upper-cases its argument before
    /// matching them.
    /// </summary>
    public const string REPOSITORY = "REPOSITORY";
    public const string DATABASE = "DATABASE";
    public const string DOMAIN = "DOMAIN";
    public const string AREA = "AREA";

    private const string USER = "USER";
    private const string GROUP = "GROUP";
    /// <summary>
    /// The two documentation actions from which the database, domain and area tables are built.
    /// </summary>
    private const string DOCUMENTATION_VIEW = "DOCUMENTATION_VIEW";
    private const string DOCUMENTATION_EDIT = "DOCUMENTATION_EDIT";

    private readonly RepositoryDbContext context;
    private readonly IRepositoryPermissionsMemoryCache repositoryPermissionsMemoryCache;

    public PermissionRecalculationService(RepositoryDbContext context, IRepositoryPermissionsMemoryCache repositoryPermissionsMemoryCache)
    {
        this.context = context;
        this.repositoryPermissionsMemoryCache = repositoryPermissionsMemoryCache;
    }

    public async Task Recalculate(string objectType)
    {
        // Loaded once and shared by every table of this call.
        var grants = await GetGrantsAsync();
        switch (objectType?.ToUpperInvariant())
        {
            case REPOSITORY:
                // Repository grants reach every database, domain and area too.
                await RecalculateRepository(grants);
                await RecalculateDatabases(grants);
                await RecalculateDomainsAndAreas(grants);
                break;
            case DATABASE:
                await RecalculateDatabases(grants);
                break;
            case DOMAIN:
            case AREA:
                await RecalculateDomainsAndAreas(grants);
                break;
            // Null or any unknown scope takes this branch, which, unlike the scoped cases, also
            // rebuilds cache_area_ancestors.
            default:
                await RecalculateAll(grants);
                break;
        }
        // Runs only after all tables of the scope are written, so a change of permissions is seen
        // once the cached values are reloaded.
        repositoryPermissionsMemoryCache.Clear();
    }

    public async Task RecalculateAll()
    {
        await RecalculateAll(await GetGrantsAsync());
        repositoryPermissionsMemoryCache.Clear();
    }

    public async Task AreaAncestorsRecalculate()
    {
        var parents = await context.Areas.AsNoTracking()
            .Select(a => new { a.AreaId, a.ParentAreaId })
            .ToDictionaryAsync(a => a.AreaId, a => a.ParentAreaId);

        // Every area is its own first ancestor, so a grant on the area itself joins like one above it.
        var rows = new List<CacheAreaAncestors>();
        // Walks up from each area, adding a row per step. With area 5 under 3 and 3 a root, area 5
        // gives (5,5) and (5,3), and area 3 gives (3,3). The seen set ends the walk if parents
        // form a cycle, so every chain is finite.
        foreach (int areaId in parents.Keys)
        {
            var seen = new HashSet<int>();
            int current = areaId;
            while (seen.Add(current))
            {
                rows.Add(new CacheAreaAncestors { AreaId = areaId, AncestorId = current });
                // A root has no parent (null, 0, or an id that is no area).
                if (!parents.TryGetValue(current, out var parent) || parent is not int parentId || !parents.ContainsKey(parentId))
                {
                    break;
                }
                current = parentId;
            }
        }
        await CacheTableWriter.ReplaceAsync(context, rows);
    }

    /// <summary>
    /// The database and domain/area tables read the same grants; the area ancestor table is built
    /// from the areas alone.
    /// </summary>
    private async Task RecalculateAll(IReadOnlyList<Grant> grants)
    {
        await RecalculateRepository(grants);
        await RecalculateDatabases(grants);
        await AreaAncestorsRecalculate();
        await RecalculateDomainsAndAreas(grants);
    }

    private async Task RecalculateRepository(IReadOnlyList<Grant> grants)
    {
        // One repository-full row per user with any grant. A user whose grants are all on
        // databases, domains or areas still gets a row, with every flag 0 from an empty action
        // set.
        var rows = grants.ToLookup(g => g.UserId)
            .Select(user => ToRepositoryRow(user.Key, user.Where(g => g.ObjectType == REPOSITORY)
                .Select(g => g.ActionCode).ToHashSet()))
            .ToList();
        await CacheTableWriter.ReplaceAsync(context, rows);
        // A second table lists just the distinct users holding at least one repository grant,
        // whatever its actions.
        await CacheTableWriter.ReplaceAsync(context, grants.Where(g => g.ObjectType == REPOSITORY)
            .Select(g => g.UserId).Distinct()
            .Select(userId => new CachePermissionsRepository { UserId = userId }).ToList());
    }

    private async Task RecalculateDatabases(IReadOnlyList<Grant> grants)
    {
        var databaseIds = await context.Databases.AsNoTracking().Select(d => d.DatabaseId).ToListAsync();
        var rows = new List<CachePermissionsDatabasesFull>();
        // Every user with grants is checked against every database, so the work is users times
        // databases; a row is written only where view or edit holds, and edit implies view.
        foreach (var user in grants.ToLookup(g => g.UserId))
        {
            foreach (int databaseId in databaseIds)
            {
                var actions = ActionsOn(user, DATABASE, databaseId);
                bool edit = actions.Contains(DOCUMENTATION_EDIT);
                bool view = edit || actions.Contains(DOCUMENTATION_VIEW);
                if (view)
                {
                    rows.Add(new CachePermissionsDatabasesFull
                    {
                        UserId = user.Key, ObjectId = databaseId, DocumentationView = 1, DocumentationEdit = edit ? 1 : 0
                    });
                }
            }
        }
        await CacheTableWriter.ReplaceAsync(context, rows);
    }

    private async Task RecalculateDomainsAndAreas(IReadOnlyList<Grant> grants)
    {
        var domainIds = await context.Domains.AsNoTracking().Select(d => d.DomainId).ToListAsync();
        var users = grants.ToLookup(g => g.UserId);
        var domainRows = new List<CachePermissionsDomainsFull>();
        foreach (var user in users)
        {
            foreach (int domainId in domainIds)
            {
                var actions = ActionsOn(user, DOMAIN, domainId);
                // A domain row needs view or edit; either way only DocumentationView is set.
                if (actions.Contains(DOCUMENTATION_VIEW) || actions.Contains(DOCUMENTATION_EDIT))
                {
                    domainRows.Add(new CachePermissionsDomainsFull { UserId = user.Key, ObjectId = domainId, DocumentationView = 1 });
                }
            }
        }
        await CacheTableWriter.ReplaceAsync(context, domainRows);

        // One row per user: whether the user sees areas at all (repository view, or view on a domain or area).
        var areaRows = users
            .Where(user => user.Any(g => (g.ObjectType == REPOSITORY || g.ObjectType == DOMAIN || g.ObjectType == AREA)
                && (g.ActionCode == DOCUMENTATION_VIEW || g.ActionCode == DOCUMENTATION_EDIT)))
            .Select(user => new CachePermissionsAreasFull { UserId = user.Key, DocumentationView = 1 })
            .ToList();
        await CacheTableWriter.ReplaceAsync(context, areaRows);
    }

    /// <summary>
    /// The actions of one user's grants (grouped once by user, not searched for per object) on one object.
    /// </summary>
    private static HashSet<string> ActionsOn(IEnumerable<Grant> userGrants, string objectType, int objectId)
    {
        // A repository grant matches any object; otherwise both type and id must match. For
        // example, grants (REPOSITORY, DOCUMENTATION_VIEW) and (DATABASE 12, DOCUMENTATION_EDIT)
        // give both actions on database 12 but only DOCUMENTATION_VIEW on database 13.
        return userGrants
            .Where(g => g.ObjectType == REPOSITORY || (g.ObjectType == objectType && g.ObjectId == objectId))
            .Select(g => g.ActionCode)
            .ToHashSet();
    }

    private static CachePermissionsRepositoryFull ToRepositoryRow(int userId, HashSet<string> actions)
    {
        // Each column is 1 when the upper-cased action code is among the user's repository
        // actions, and 0 otherwise; DocumentationEdit also forces DocumentationView to 1.
        int Flag(string code) => actions.Contains(code) ? 1 : 0;
        int edit = Flag(DOCUMENTATION_EDIT);
        int view = edit == 1 ? 1 : Flag(DOCUMENTATION_VIEW);
        return new CachePermissionsRepositoryFull
        {
            UserId = userId,
            WebAccess = Flag("WEB_ACCESS"),
            DocumentationView = view,
            DocumentationEdit = edit,
            CommunityView = Flag("COMMUNITY_VIEW"),
            CommunityEdit = Flag("COMMUNITY_EDIT"),
            SourceConnectionView = Flag("SOURCE_CONNECTION_VIEW"),
            ProfilingViewDistribution = Flag("PROFILING_VIEW_DISTRIBUTION"),
            ProfilingViewData = Flag("PROFILING_VIEW_DATA"),
            ScriptsView = Flag("SCRIPTS_VIEW"),
            SchemaChangesView = Flag("SCHEMA_CHANGES_VIEW"),
            AiDescriptionGenerate = Flag("AI_DESCRIPTION_GENERATE"),
            Admin = Flag("ADMIN"),
            HistoryView = Flag("HISTORY_VIEW"),
            Badge = Flag("BADGE"),
            ManageExternalQueries = Flag("MANAGE_EXTERNAL_QUERIES"),
        };
    }

    /// <summary>
    /// Every permission row spread to the users it reaches, one entry per action of its role.
    /// </summary>
    private async Task<IReadOnlyList<Grant>> GetGrantsAsync()
    {
        // Action codes are upper-cased here so the constant comparisons match any stored case; a
        // role with no action rows grants nothing.
        var roleActions = (await context.RoleActions.AsNoTracking()
                .Select(r => new { r.RoleId, r.ActionCode })
                .ToListAsync())
            .ToLookup(r => r.RoleId, r => r.ActionCode?.ToUpperInvariant());
        // Members by group id; a group with no members yields an empty sequence.
        var members = (await context.UsersUserGroups.AsNoTracking()
                .Select(m => new { m.UserId, m.UserGroupId })
                .ToListAsync())
            .ToLookup(m => m.UserGroupId, m => m.UserId);
        var permissions = await context.Permissions.AsNoTracking()
            .Select(p => new { p.UserId, p.UserGroupId, p.UserType, p.ObjectType, p.DatabaseId, p.RoleId })
            .ToListAsync();

        var grants = new List<Grant>();
        foreach (var permission in permissions)
        {
            // A row counts as a group grant when its user type is GROUP in any case, or when it
            // has only a group id. A group grant reaches every member, a missing group id looks up
            // group 0, and a user row without a user id reaches nobody.
            IEnumerable<int> users = permission.UserType?.ToUpperInvariant() == GROUP || (permission.UserId == null && permission.UserGroupId != null)
                ? members[permission.UserGroupId ?? 0]
                : permission.UserId is int userId ? new[] { userId } : Array.Empty<int>();
            foreach (int user in users)
            {
                foreach (string action in roleActions[permission.RoleId])
                {
                    // One grant per user and action: a group of 3 members with a role of 2 actions
                    // gives 6 grants. The object type is upper-cased, and database_id becomes the
                    // grant's object id.
                    grants.Add(new Grant(user, permission.ObjectType?.ToUpperInvariant(), permission.DatabaseId, action));
                }
            }
        }
        return grants;
    }

    private sealed record Grant(int UserId, string ObjectType, int? ObjectId, string ActionCode);
}
