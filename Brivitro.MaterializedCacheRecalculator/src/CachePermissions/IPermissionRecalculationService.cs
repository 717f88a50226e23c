namespace Brivitro.MaterializedCacheRecalculator.CachePermissions;

/// <summary>
/// Recomputes the permission cache tables that the permission checks read, from the repository's
/// permissions, roles, role actions and group memberships.
/// </summary>
public interface IPermissionRecalculationService
{
    /// <summary>
    /// Recomputes the tables of one permission scope ("REPOSITORY", "DATABASE", "DOMAIN", "AREA");
    /// any other scope recomputes them all.
    /// </summary>
    Task Recalculate(string objectType);

    Task RecalculateAll();

    /// <summary>
    /// Recomputes cache_area_ancestors from the areas' parents.
    /// </summary>
    Task AreaAncestorsRecalculate();
}
