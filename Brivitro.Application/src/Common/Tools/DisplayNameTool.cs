/*
 * Builds a label from an optional schema prefix, the name, and an optional title in parentheses.
 */
using System.Text;

namespace Brivitro.Application.Common.Tools;

public static class DisplayNameTool
{
    /// <summary>
    /// Example: schema "dbo", name "Orders", title "Sales", showSchema true gives "dbo.Orders
    /// (Sales)".
    /// </summary>
    public static string CreateDisplayName(string schema, string name, string title, bool showSchema = true)
    {
        var displayNameBuilder = new StringBuilder();
            
        // A false showSchema or an empty schema adds no prefix or dot, so "Orders" stays bare.
        if (showSchema && !string.IsNullOrEmpty(schema))
        {
            displayNameBuilder.Append($"{schema}.");
        }
        // A null name appends nothing, so a null name with title "Sales" and no schema gives "
        // (Sales)".
        displayNameBuilder.Append(name);

        if (!string.IsNullOrEmpty(title))
        {
            displayNameBuilder.Append($" ({title})");
        }

        return displayNameBuilder.ToString();
    }
}
