-- Every version row of the repository, oldest first (RepositoryDetailsObject).
-- version_entry_id is the row's rank in that order; the repository's version table keeps no installation details.
SELECT
    v."version",
    v."update",
    v."release",
    ROW_NUMBER() OVER (ORDER BY v."version", v."update", v."release") AS version_entry_id,
    v."stable",
    NULL AS installation_date,
    NULL AS installed_by,
    NULL AS creation_date,
    v.created_by,
    NULL AS last_modification_date,
    v.modified_by
FROM "version" v
ORDER BY v."version", v."update", v."release"
