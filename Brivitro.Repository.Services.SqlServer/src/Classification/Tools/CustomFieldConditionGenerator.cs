/*
 * Builds a WHERE clause that keeps rows where any given custom field column equals @value. For
 * fields A and B it yields WHERE (([c].[A] = @value), then OR ([c].[B] = @value), then a closing
 * parenthesis.
 */
using System.Text;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.SqlServer.Features.Classification.Tools;

public static class CustomFieldConditionGenerator
{
    public static string CreateConditionParameters(IEnumerable<CustomFields> fields)
    {
        // Input that IsNullOrEmpty reports as null or empty yields an empty string.
        if (fields.IsNullOrEmpty())
        {
            return string.Empty;
        }

        var fieldList = fields.ToList();
        StringBuilder sb = new StringBuilder()
            .AppendLine($"WHERE (([c].[{fieldList[0].FieldName}] = @value)");

        if (fieldList.Count > 1)
        {
            for (int i = 1; i < fieldList.Count; i++)
            {
                sb.AppendLine($"OR ([c].[{fieldList[i].FieldName}] = @value)");
            }
        }

        sb.Append(')');
        return sb.ToString();
    }
}
