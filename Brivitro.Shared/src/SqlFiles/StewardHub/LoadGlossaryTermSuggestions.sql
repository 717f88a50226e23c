-- Steward hub term suggestions (StewardHubCompositeRepository.RefreshTermSuggestions, which empties
-- suggestions_glossary_terms_details first): every active report field whose title (its name where it has
-- no title) is no glossary term's title yet, under that text and its report's data source. Each text not
-- suggested before becomes a pending suggestion; earlier suggestions keep their approval or rejection.
INSERT INTO dbo.suggestions_glossary_terms_details (column_id, term, database_id)
SELECT c.column_id, COALESCE(NULLIF(TRIM(c.title), ''), TRIM(c.name)), r.database_id
FROM dbo.columns c
INNER JOIN dbo.reports r ON r.report_id = c.report_id
WHERE c.status = 'A'
    AND COALESCE(NULLIF(TRIM(c.title), ''), NULLIF(TRIM(c.name), '')) IS NOT NULL
    AND NOT EXISTS (SELECT 1 FROM dbo.glossary_terms t
        WHERE LOWER(TRIM(t.title)) = LOWER(COALESCE(NULLIF(TRIM(c.title), ''), TRIM(c.name))));

INSERT INTO dbo.suggestions_glossary_terms (term)
SELECT DISTINCT d.term
FROM dbo.suggestions_glossary_terms_details d
WHERE NOT EXISTS (SELECT 1 FROM dbo.suggestions_glossary_terms s WHERE s.term = d.term);
