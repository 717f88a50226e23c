-- Steward hub primary key suggestions (StewardHubCompositeRepository.RefreshPKSuggestions, which empties
-- suggestions_primary_keys_details first): in each active table without a primary key, the active columns that
-- look like its key, named PK_<table>: an identity column (probability 100), the only column of a unique
-- constraint (90), or a column named id, <table>id or <table>_id (75). Each one not suggested before becomes
-- a pending suggestion; earlier suggestions keep their approval or rejection.
INSERT INTO dbo.suggestions_primary_keys_details (table_id, pk_name, column_id)
SELECT t.table_id, CONCAT('PK_', t.name), c.column_id
FROM dbo.tables t
INNER JOIN dbo.columns c ON c.table_id = t.table_id
WHERE t.status = 'A' AND c.status = 'A'
    AND NOT EXISTS (SELECT 1 FROM dbo.unique_constraints pk WHERE pk.table_id = t.table_id AND CAST(pk.primary_key AS INT) = 1)
    AND (CAST(c.is_identity AS INT) = 1
        OR LOWER(c.name) IN ('id', LOWER(CONCAT(t.name, 'id')), LOWER(CONCAT(t.name, '_id')))
        OR EXISTS (SELECT 1 FROM dbo.unique_constraints_columns ucc WHERE ucc.column_id = c.column_id
            AND NOT EXISTS (SELECT 1 FROM dbo.unique_constraints_columns other
                WHERE other.unique_constraint_id = ucc.unique_constraint_id AND other.column_id <> c.column_id)));

INSERT INTO dbo.suggestions_primary_keys (table_id, pk_name, column_id, probability)
SELECT d.table_id, d.pk_name, d.column_id,
    CASE WHEN CAST(c.is_identity AS INT) = 1 THEN 100
        WHEN EXISTS (SELECT 1 FROM dbo.unique_constraints_columns ucc WHERE ucc.column_id = c.column_id
            AND NOT EXISTS (SELECT 1 FROM dbo.unique_constraints_columns other
                WHERE other.unique_constraint_id = ucc.unique_constraint_id AND other.column_id <> c.column_id)) THEN 90
        ELSE 75 END
FROM dbo.suggestions_primary_keys_details d
INNER JOIN dbo.columns c ON c.column_id = d.column_id
WHERE NOT EXISTS (SELECT 1 FROM dbo.suggestions_primary_keys s
    WHERE s.table_id = d.table_id AND s.column_id = d.column_id AND s.pk_name = d.pk_name);
