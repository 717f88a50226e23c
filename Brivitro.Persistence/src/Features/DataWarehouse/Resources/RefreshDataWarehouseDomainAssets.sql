-- Data-warehouse refresh (DataWarehouseRepository.UpdateTables runs the scripts in a fixed order; no parameters).
-- dwh_domain_assets: the assets linked to each domain, directly (area_id NULL) or through one of its areas.
DELETE FROM dbo.dwh_domain_assets;
INSERT INTO dbo.dwh_domain_assets (domain_id, area_id, object_type, object_id)
SELECT dl.domain_id, CAST(NULL AS INT), dl.object_type, dl.object_id FROM dbo.domain_links dl
UNION ALL
SELECT a.domain_id, al.area_id, al.object_type, al.object_id
FROM dbo.area_links al
INNER JOIN dbo.areas a ON a.area_id = al.area_id;
