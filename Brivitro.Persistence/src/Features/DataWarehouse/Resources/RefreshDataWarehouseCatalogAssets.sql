-- Data-warehouse refresh (DataWarehouseRepository.UpdateTables runs the scripts in a fixed order; no parameters).
-- dwh_catalog_assets: per data source and kind of asset, how many there are and how many have a description.
DELETE FROM dbo.dwh_catalog_assets;
INSERT INTO dbo.dwh_catalog_assets (database_id, object_type, assets_count, described_count)
SELECT database_id, object_type, COUNT(*), SUM(is_described)
FROM (SELECT database_id, object_type, CASE WHEN COALESCE(description, '') <> '' THEN 1 ELSE 0 END AS is_described FROM dbo.tables
    UNION ALL SELECT database_id, object_type, CASE WHEN COALESCE(description, '') <> '' THEN 1 ELSE 0 END FROM dbo.procedures
    UNION ALL SELECT database_id, object_type, CASE WHEN COALESCE(description, '') <> '' THEN 1 ELSE 0 END FROM dbo.reports
    UNION ALL SELECT database_id, 'LOOKUP', CASE WHEN COALESCE(description, '') <> '' THEN 1 ELSE 0 END FROM dbo.lookups
    UNION ALL SELECT database_id, 'TERM', CASE WHEN COALESCE(description, '') <> '' THEN 1 ELSE 0 END FROM dbo.glossary_terms) a
GROUP BY database_id, object_type;
