/*
 * Builds the ORDER BY and OFFSET/FETCH tail of a classified-data query. Custom fields that belong
 * to the classificator lead the sort, followed by fixed table, column and database title columns.
 * The caller must bind @offset and @limit.
 */
using System.Text;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Classification.DTO;

namespace Brivitro.Repository.Services.SqlServer.Features.Classification.Tools;

public static class ClassifiedDataOrderBy
{
    public static string GetOrderBy(ClassificatorDTO classificator, IEnumerable<CustomFields>? customFields)
    {
        // No custom fields means an empty string, with neither ORDER BY nor pagination.
        if (customFields == null || !customFields.Any())
        {
            return string.Empty;
        }

        StringBuilder builder = new();

        var matchingFieldsSql = GetMatchingFields(classificator, customFields);
        AppendOrderByWithFields(builder, matchingFieldsSql);

        AppendPagination(builder);

        return builder.ToString();
    }

    private static string GetMatchingFields(ClassificatorDTO classificator, IEnumerable<CustomFields> customFields)
    {
        var classificatorFieldIds = classificator.Fields.Select(cfc => cfc.Id);
        var matchingFieldNames = customFields
            .Where(cf => classificatorFieldIds.Contains(cf.CustomFieldId))
            .Select(cf => cf.FieldName);

        // The separator puts [c]. before every name but the first, which gets its prefix in
        // AppendOrderByWithFields. For example, ids 3 and 5 matching Col1 and Col2 give ORDER BY
        // [c].Col1, [c].Col2, [table_name], [c].[name], [database_title].
        return string.Join(", [c].", matchingFieldNames);
    }

    private static void AppendOrderByWithFields(StringBuilder builder, string fieldName)
    {
        // An empty string means no custom field matched the classificator, so only the fixed
        // columns sort.
        if (fieldName.Length == 0)
        {
            builder.Append("ORDER BY [table_name], [c].[name], [database_title]");
            return;
        }

        builder.Append("ORDER BY [c].");
        builder.Append(fieldName);
        AppendStandardOrderColumns(builder);
    }

    private static void AppendPagination(StringBuilder builder)
    {
        builder.AppendLine("OFFSET @offset ROWS FETCH NEXT @limit ROWS ONLY");
    }

    private static void AppendStandardOrderColumns(StringBuilder builder)
    {
        builder.Append(", [table_name], [c].[name], [database_title]");
    }
}
