/*
 * Expands permission macros in dataset SQL into predicates that limit rows to objects a user may
 * view or, for unpublished items, edit. ApplyPermissionsMacros scans the query for tokens of the
 * form {{ BRIVITRO_NAME(field) }}. GetMacroName picks the template from
 * supportedPermissionsMacros, and GetParameterFieldName pulls the column reference from the
 * parentheses. The methods are string transforms over the static template dictionary and keep no
 * state between calls.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Brivitro.Persistence.Features.Widgets.Tools;

/// <summary>
/// The term and lookup templates read [ws].[published] without declaring [ws], so the query they go
/// into must already expose a table under that alias; the glossary template joins its own [ws]
/// inside a subquery. Some macros share a template, for example the dataset and trigger macros both
/// check permissions_tables_v.
/// </summary>
public static class DashboardsPermissionsMacro
{
    /// <summary>
    /// Maps a macro name to a SQL predicate template. {{ BRIVITRO_FIELD_NAME }} is filled with the
    /// macro's argument. The global view, global edit and user id placeholders stay in the text for
    /// the parameter step that follows.
    /// </summary>
    public static readonly IDictionary<string, string> supportedPermissionsMacros = new Dictionary<string, string>
    {
        {
            "BRIVITRO_GLOSSARY_VIEW_PERMISSIONS",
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
    )"
        },
        {
            "BRIVITRO_COLUMN_VIEW_PERMISSIONS",
            "({{ BRIVITRO_GLOBAL_VIEW }} = 1 OR EXISTS(SELECT 1 FROM [permissions_tables_v] [pt] WHERE [pt].[user_id] = {{ BRIVITRO_USER_ID }} AND [pt].[object_id] = {{ BRIVITRO_FIELD_NAME }}))"
        },
        {
            "BRIVITRO_REPORT_FIELD_VIEW_PERMISSIONS",
            "({{ BRIVITRO_GLOBAL_VIEW }} = 1 OR EXISTS(SELECT 1 FROM [permissions_reports_v] [pr] WHERE [pr].[user_id] = {{ BRIVITRO_USER_ID }} AND [pr].[object_id] = {{ BRIVITRO_FIELD_NAME }}))"
        },
        {
            "BRIVITRO_DATASET_VIEW_PERMISSIONS",
            "({{ BRIVITRO_GLOBAL_VIEW }} = 1 OR {{ BRIVITRO_FIELD_NAME }} IN (select [object_id] from [permissions_tables_v] where [user_id] = {{ BRIVITRO_USER_ID }}))"
        },
        {
            "BRIVITRO_PROGRAM_VIEW_PERMISSIONS",
            "({{ BRIVITRO_GLOBAL_VIEW }} = 1 OR {{ BRIVITRO_FIELD_NAME }} IN (select [object_id] from [permissions_procedures_v] where [user_id] = {{ BRIVITRO_USER_ID }}))"
        },
        {
            "BRIVITRO_REPORT_VIEW_PERMISSIONS",
            "({{ BRIVITRO_GLOBAL_VIEW }} = 1 OR {{ BRIVITRO_FIELD_NAME }} IN (select [object_id] from [permissions_reports_v] where [user_id] = {{ BRIVITRO_USER_ID }}))"
        },
        {
            "BRIVITRO_TRIGGER_VIEW_PERMISSIONS",
            "({{ BRIVITRO_GLOBAL_VIEW }} = 1 OR {{ BRIVITRO_FIELD_NAME }} IN (select [object_id] from [permissions_tables_v] where [user_id] = {{ BRIVITRO_USER_ID }}))"
        },
        {
            "BRIVITRO_DATA_SOURCE_VIEW_PERMISSIONS",
            "({{ BRIVITRO_GLOBAL_VIEW }} = 1 OR {{ BRIVITRO_FIELD_NAME }} IN (select [object_id] from [permissions_databases_v] where [user_id] = {{ BRIVITRO_USER_ID }}))"
        },
        {
            "BRIVITRO_PROGRAM_PARAMETER_VIEW_PERMISSIONS",
            "({{ BRIVITRO_GLOBAL_VIEW }} = 1 OR {{ BRIVITRO_FIELD_NAME }} IN (select [object_id] from [permissions_procedures_v] where [user_id] = {{ BRIVITRO_USER_ID }}))"
        },
        {
            "BRIVITRO_REPORT_PARAMETER_VIEW_PERMISSIONS",
            "({{ BRIVITRO_GLOBAL_VIEW }} = 1 OR {{ BRIVITRO_FIELD_NAME }} IN (select [object_id] from [permissions_reports_v] where [user_id] = {{ BRIVITRO_USER_ID }}))"
        },
        {
            "BRIVITRO_TERM_VIEW_PERMISSIONS",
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
    )"
        },
        {
            "BRIVITRO_LOOKUP_VIEW_PERMISSIONS",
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
        END = CAST(1 AS bit))"
        }
    };

    /// <summary>
    /// Expands each {{ BRIVITRO_X(field) }} macro into its permission predicate with the field
    /// substituted. A query with no macros comes back unchanged.
    /// </summary>
    public static string ApplyPermissionsMacros(string query)
    {
        // The pattern requires the braces and the BRIVITRO_ prefix and forbids braces inside, so
        // plain placeholders such as {{ region }} are ignored here, while {{ BRIVITRO_USER_ID }}
        // does match.
        MatchCollection matches = Regex.Matches(query, @"\{\{\s*BRIVITRO_[^{}]+\s*\}\}");

        if (matches.Count == 0)
        {
            return query;
        }

        // Matches are collected from the text before any replacement, so placeholders that
        // inserted templates bring in are not handled as new macros.
        foreach (Match match in matches)
        {
            string parameterFullFieldName = GetParameterFieldName(match.Value);
            string macroName = GetMacroName(match.Value);
            // An unknown name, or a token without parentheses such as {{ BRIVITRO_USER_ID }}, for
            // which GetMacroName gives an empty string, maps to the token itself, so the Replace
            // below leaves it unchanged.
            string macroReplacement = supportedPermissionsMacros.TryGetValue(macroName, out string replacement) ? replacement : match.Value;
            // Replace swaps every copy of this exact token, so a macro written twice is expanded
            // on the first pass, and the later pass finds nothing left to replace.
            query = query.Replace(match.Value, macroReplacement);
            // Field slots are filled straight after each template is inserted; doing this after
            // the loop would give every expanded macro the field of the last one. A field rejected
            // by GetParameterFieldName goes in as an empty string.
            query = query.Replace("{{ BRIVITRO_FIELD_NAME }}", parameterFullFieldName);
        }

        return query;
    }

    /// <summary>
    /// Returns the text inside the first parentheses. For "{{ BRIVITRO_X([t].[id]) }}" it gives
    /// "[t].[id]". Anything other than letters, digits, underscores, brackets and dots gives an
    /// empty string.
    /// </summary>
    public static string GetParameterFieldName(string fullMacroMatch)
    {
        // Null or empty input gives an empty string, as does text with no parentheses.
        if (string.IsNullOrEmpty(fullMacroMatch))
            return string.Empty;

        // The lazy capture and the surrounding whitespace matches trim spaces, so "( [t].[id] )"
        // yields "[t].[id]". Parentheses are excluded from the capture, so with nesting the
        // innermost pair wins: "X(a(b))" yields "b".
        string pattern = @"\(\s*([^()]+?)\s*\)";
        Match match = Regex.Match(fullMacroMatch, pattern);

        if (!match.Success)
            return string.Empty;

        string content = match.Groups[1].Value;

        // The whole capture must pass, so a value such as "[t].[id] + 1" is refused as a unit
        // rather than trimmed.
        if (!Regex.IsMatch(content, @"^[A-Za-z0-9_\[\]\.]+$"))
            return string.Empty;

        return content;
    }

    /// <summary>
    /// Returns the identifier between the opening braces and the first "(", so "{{
    /// BRIVITRO_COLUMN_VIEW_PERMISSIONS([c].[id]) }}" gives "BRIVITRO_COLUMN_VIEW_PERMISSIONS".
    /// Null, empty or parenthesis-free input gives an empty string, which matches no template key.
    /// </summary>
    public static string GetMacroName(string macro)
    {
        if (string.IsNullOrEmpty(macro))
            return string.Empty;

        string pattern = @"\{\{\s*([A-Za-z0-9_]+)\s*\(";
        Match match = Regex.Match(macro, pattern);

        if (!match.Success)
            return string.Empty;

        return match.Groups[1].Value;
    }
}
