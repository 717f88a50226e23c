-- Recomputes cache_area_ancestors from the areas' parents, by the rules of Brivitro.MaterializedCacheRecalculator
-- (PermissionRecalculationService.AreaAncestorsRecalculate): every area is its own first ancestor, then each area
-- above it up to a root (a parent that is null or no area); a cycle ends at the first area met again (UNION keeps
-- each pair once). The recursion is written as PostgreSQL needs it (WITH RECURSIVE; SQL Server omits RECURSIVE).
DELETE FROM dbo.cache_area_ancestors;

WITH RECURSIVE ancestors (area_id, ancestor_id) AS (
    SELECT a.area_id, a.area_id FROM dbo.areas a
    UNION
    SELECT an.area_id, parent.area_id
    FROM ancestors an
    INNER JOIN dbo.areas child ON child.area_id = an.ancestor_id
    INNER JOIN dbo.areas parent ON parent.area_id = child.parent_area_id
)
INSERT INTO dbo.cache_area_ancestors (area_id, ancestor_id)
SELECT area_id, ancestor_id FROM ancestors;
