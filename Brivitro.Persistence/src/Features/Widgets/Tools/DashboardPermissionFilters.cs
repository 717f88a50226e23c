/*
 * Holds SQL predicate text that limits dashboard rows to objects a user may see. Most constants
 * let a row through when GLOBAL_VIEW is 1. Otherwise they require the object id to be listed for
 * that user in a permission view: the tables view for columns, data sets and triggers; procedures
 * for programs and their parameters; reports for reports, report fields and report parameters;
 * databases for data sources. TERMS, GLOSSARY and LOOKUP also read a workflow status's published
 * flag and use GLOBAL_EDIT.
 */
namespace Brivitro.Persistence.Features.Widgets.Tools;

/// <summary>
/// SQL permission predicates for dashboard queries. The {{ BRIVITRO_* }} placeholders are replaced
/// before execution: GLOBAL_VIEW and GLOBAL_EDIT must become 1 or 0, USER_ID the user's id, and
/// FIELD_NAME the column expression holding the object id.
/// </summary>
public static class DashboardPermissionFilters
{
    /// <summary>
    /// Uses a correlated EXISTS with alias [pt] instead of IN. With GLOBAL_VIEW set to 0 and
    /// USER_ID set to 5, a row passes only if permissions_tables_v has a row for user 5 with that
    /// row's object id.
    /// </summary>
    public const string COLUMN =
        "({{ BRIVITRO_GLOBAL_VIEW }} = 1 OR EXISTS(SELECT 1 FROM [permissions_tables_v] [pt] WHERE [pt].[user_id] = {{ BRIVITRO_USER_ID }} AND [pt].[object_id] = {{ BRIVITRO_FIELD_NAME }}))";

    /// <summary>
    /// Same EXISTS form as COLUMN, checked against report permissions under alias [pr].
    /// </summary>
    public const string REPORT_FIELD =
        "({{ BRIVITRO_GLOBAL_VIEW }} = 1 OR EXISTS(SELECT 1 FROM [permissions_reports_v] [pr] WHERE [pr].[user_id] = {{ BRIVITRO_USER_ID }} AND [pr].[object_id] = {{ BRIVITRO_FIELD_NAME }}))";

    /// <summary>
    /// Text is identical to TRIGGER; both check permissions_tables_v.
    /// </summary>
    public const string DATASET =
        "({{ BRIVITRO_GLOBAL_VIEW }} = 1 OR {{ BRIVITRO_FIELD_NAME }} IN (select [object_id] from [permissions_tables_v] where [user_id] = {{ BRIVITRO_USER_ID }}))";

    /// <summary>
    /// Text is identical to PROGRAM_PARAMETER; both check procedure permissions.
    /// </summary>
    public const string PROGRAM =
        "({{ BRIVITRO_GLOBAL_VIEW }} = 1 OR {{ BRIVITRO_FIELD_NAME }} IN (select [object_id] from [permissions_procedures_v] where [user_id] = {{ BRIVITRO_USER_ID }}))";

    /// <summary>
    /// Text is identical to REPORT_PARAMETER; both check report permissions.
    /// </summary>
    public const string REPORT =
        "({{ BRIVITRO_GLOBAL_VIEW }} = 1 OR {{ BRIVITRO_FIELD_NAME }} IN (select [object_id] from [permissions_reports_v] where [user_id] = {{ BRIVITRO_USER_ID }}))";

    public const string TRIGGER =
        "({{ BRIVITRO_GLOBAL_VIEW }} = 1 OR {{ BRIVITRO_FIELD_NAME }} IN (select [object_id] from [permissions_tables_v] where [user_id] = {{ BRIVITRO_USER_ID }}))";

    public const string DATA_SOURCE =
        "({{ BRIVITRO_GLOBAL_VIEW }} = 1 OR {{ BRIVITRO_FIELD_NAME }} IN (select [object_id] from [permissions_databases_v] where [user_id] = {{ BRIVITRO_USER_ID }}))";

    public const string PROGRAM_PARAMETER =
        "({{ BRIVITRO_GLOBAL_VIEW }} = 1 OR {{ BRIVITRO_FIELD_NAME }} IN (select [object_id] from [permissions_procedures_v] where [user_id] = {{ BRIVITRO_USER_ID }}))";

    public const string REPORT_PARAMETER =
        "({{ BRIVITRO_GLOBAL_VIEW }} = 1 OR {{ BRIVITRO_FIELD_NAME }} IN (select [object_id] from [permissions_reports_v] where [user_id] = {{ BRIVITRO_USER_ID }}))";

    /// <summary>
    /// The enclosing query must supply a workflow status aliased [ws]. Published terms need
    /// GLOBAL_VIEW or a permissions_terms_v row. Others need GLOBAL_EDIT or a
    /// permissions_terms_full_v row with both documentation flags set to 1. GLOBAL_EDIT alone does
    /// not reveal a published term, and a NULL published value satisfies neither branch.
    /// </summary>
    public const string TERMS =
        @"(
		(
			[ws].[published] = 1 
			AND ({{ BRIVITRO_GLOBAL_VIEW }} = 1 OR {{ BRIVITRO_FIELD_NAME }} IN (
				SELECT [perm].[object_id] 
				FROM [dbo].[permissions_terms_v] [perm] 
				WHERE [perm].[user_id] = {{ BRIVITRO_USER_ID }}
			))
		)
		OR
		(
			[ws].[published] <> 1 
			AND ({{ BRIVITRO_GLOBAL_EDIT }} = 1 OR {{ BRIVITRO_FIELD_NAME }} IN (
				SELECT [perm].[object_id] 
				FROM [dbo].[permissions_terms_full_v] [perm] 
				WHERE [perm].[user_id] = {{ BRIVITRO_USER_ID }}
					AND [perm].[DOCUMENTATION_VIEW] = 1 
					AND [perm].[DOCUMENTATION_EDIT] = 1
			))
		)
    )";

    /// <summary>
    /// FIELD_NAME here is a database id. The data source must be visible to the user. In addition,
    /// either GLOBAL_EDIT is 1 or the database holds a term the user may see: a published one
    /// through GLOBAL_VIEW or permissions_terms_v, or an unpublished one through
    /// permissions_terms_full_v with DOCUMENTATION_EDIT set to 1. The whole fragment has no outer
    /// parentheses, so wrap it before negating it.
    /// </summary>
    public const string GLOSSARY =
        @"({{ BRIVITRO_GLOBAL_VIEW }} = 1 OR {{ BRIVITRO_FIELD_NAME }} IN (select [object_id] from [permissions_databases_v] where [user_id] = {{ BRIVITRO_USER_ID }}))
	AND
    (
        {{ BRIVITRO_GLOBAL_EDIT }} = 1
        OR 
        (
            EXISTS (
                SELECT 1
                FROM [glossary_terms] [gt]
                INNER JOIN [workflow_statuses] [ws] ON [gt].[workflow_status_id] = [ws].[workflow_status_id]
                WHERE {{ BRIVITRO_FIELD_NAME }} = [gt].[database_id] AND CASE
                    WHEN [ws].[published] = 1 THEN CASE
                        WHEN {{ BRIVITRO_GLOBAL_VIEW }} = 1 OR EXISTS (
                            SELECT 1
                            FROM [permissions_terms_v] [perm]
                            WHERE [perm].[user_id] = {{ BRIVITRO_USER_ID }} AND [perm].[object_id] = [gt].[term_id]) THEN 1
                        ELSE 0
                    END
                    ELSE CASE
                        WHEN EXISTS (
                            SELECT 1
                            FROM [permissions_terms_full_v] [perm]
                            WHERE [perm].[user_id] = {{ BRIVITRO_USER_ID }} AND [perm].[object_id] = [gt].[term_id] AND [perm].[DOCUMENTATION_EDIT] = 1) THEN 1
                        ELSE 0
                    END
                END = 1)
        )
    )";

    /// <summary>
    /// Needs a [ws] alias from the enclosing query. When GLOBAL_EDIT is 1, every row passes.
    /// Otherwise, published lookups need GLOBAL_VIEW or a permissions_lookups_v row. The ELSE
    /// branch, which also catches a NULL published value, needs a permissions_lookups_full_v row
    /// with DOCUMENTATION_EDIT set to 1.
    /// </summary>
    public const string LOOKUP =
        @"(
        {{ BRIVITRO_GLOBAL_EDIT }} = 1 
        OR CASE
            WHEN [ws].[published] = CAST(1 AS bit) THEN CASE 
                WHEN {{ BRIVITRO_GLOBAL_VIEW }} = 1 THEN CAST(1 AS bit)
                WHEN EXISTS (
                    SELECT 1
                    FROM [permissions_lookups_v] AS [perm]
                    WHERE [perm].[user_id] = {{ BRIVITRO_USER_ID }} AND [perm].[object_id] = {{ BRIVITRO_FIELD_NAME }}) THEN CAST(1 AS bit)
                ELSE CAST(0 AS bit)
            END
            ELSE CASE
                WHEN EXISTS (
                    SELECT 1
                    FROM [permissions_lookups_full_v] AS [perm]
                    WHERE [perm].[user_id] = {{ BRIVITRO_USER_ID }} AND [perm].[object_id] = {{ BRIVITRO_FIELD_NAME }} AND [perm].[DOCUMENTATION_EDIT] = 1) THEN CAST(1 AS bit)
                ELSE CAST(0 AS bit)
            END
        END = CAST(1 AS bit))";
}
