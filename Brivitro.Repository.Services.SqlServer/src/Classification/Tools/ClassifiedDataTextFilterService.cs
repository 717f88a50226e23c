/*
 * Builds a SQL fragment that adds to a query, with AND, a group of LIKE conditions joined by OR.
 * There is one condition per given custom field plus six fixed name, title and description
 * columns, each lowered and matched as a substring against @text_filter. GetTextFilterParameter
 * supplies that parameter under the same name.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Tools;
using Microsoft.Data.SqlClient;
using System.Text;

namespace Brivitro.Repository.Services.SqlServer.Features.Classification.Tools
{
    public class ClassifiedDataTextFilterService
    {
        private readonly string textFilterParameterName = "@text_filter";
        private bool hasAppendedLine;

        public string GetFilterCondition(IEnumerable<CustomFields> fields, string textFilterValue)
        {
            // A null or empty search adds no condition at all.
            if (string.IsNullOrEmpty(textFilterValue)) return string.Empty;

            StringBuilder sb = new StringBuilder();
            hasAppendedLine = false;

            sb.AppendLine(" AND (");

            foreach (var field in fields)
            {
                sb.AppendLine(GetTextFilterCondition($"LOWER([c].{field.FieldName})"));
            }

            // The six fixed columns always follow the custom fields, so the group is never empty
            // once a search value is given.
            sb.AppendLine(GetTextFilterCondition("LOWER([c].[name])"));
            sb.AppendLine(GetTextFilterCondition("LOWER([d].[title])"));
            sb.AppendLine(GetTextFilterCondition("LOWER([t].[name])"));
            sb.AppendLine(GetTextFilterCondition("LOWER([c].[description])"));
            sb.AppendLine(GetTextFilterCondition("LOWER([r].[name])"));
            sb.AppendLine(GetTextFilterCondition("LOWER([rd].[title])"));

            sb.AppendLine(") ");

            return sb.ToString();
        }

        public SqlParameter GetTextFilterParameter(string textFilterValue)
        {
            // The value is lowercased to match the LOWER() columns, so letter case does not affect
            // matching. It then goes through EscapingSql.Escape before it is bound.
            return new SqlParameter(textFilterParameterName, EscapingSql.Escape(textFilterValue.ToLower()));
        }

        private string GetTextFilterCondition(string fieldName)
        {
            // The flag lives on the instance and is reset at the start of each GetFilterCondition call.
            string firstPartOfLine = hasAppendedLine ? " OR" : " ";
            // After an earlier condition, [c].[name] yields " OR LOWER([c].[name]) LIKE
            // '%'+@text_filter+'%' ESCAPE '\'". This is a substring match that uses backslash as
            // the escape character.
            string finalLine = $"{firstPartOfLine} {fieldName} LIKE '%'+{textFilterParameterName}+'%' ESCAPE {"'\\'"}";
            hasAppendedLine = true;

            return finalLine;
        }
    }
}
