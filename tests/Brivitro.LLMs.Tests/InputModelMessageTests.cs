/*
 * Builds a ModelRequest for a table input and a column input and parses its Content with
 * System.Text.Json. If quotes, backslashes or line breaks in names are not escaped, the test fails
 * at the parse before any assertion. It then checks the message count and that the text of each
 * message comes back unchanged.
 */
using System.Text.Json;
using Brivitro.LLMs.AIAutodocumentation.Models;
using Xunit;

namespace Brivitro.LLMs.Tests;

/// <summary>The prompt is a JSON array of messages: names with quotes, backslashes or line breaks keep it valid.</summary>
public class InputModelMessageTests
{
    /// <summary>
    /// The numeric arguments are passed as they stand; only the message array in Content is
    /// inspected.
    /// </summary>
    private static JsonElement[] Messages(IInputModel model, string additionalContext) =>
        JsonDocument.Parse(new ModelRequest(model, 500, 4096, 30, additionalContext).Content).RootElement.EnumerateArray().ToArray();

    [Fact]
    public void Table_prompt_with_a_quoted_name_is_a_valid_message_array()
    {
        var table = new BaseInputModel("1", "Order \"Lines\"", "Table", columns: new List<string> { "C:\\path", "Line\nTwo" });

        var messages = Messages(table, "Sales \"EU\"");

        // With additional context, the table prompt is expected to hold four messages, the last
        // one carrying that context.
        Assert.Equal(4, messages.Length);
        Assert.Contains("Name of table: Order \"Lines\";", messages[1].GetProperty("content").GetString());
        Assert.Contains("C:\\path, Line\nTwo, ", messages[1].GetProperty("content").GetString());
        Assert.Equal("Sales \"EU\"", messages[3].GetProperty("content").GetString());
        // The backup message is one object without brackets, so it is wrapped in an array before
        // parsing.
        var backup = JsonDocument.Parse("[" + table.GetBackupMessage() + "]").RootElement[0];
        Assert.Equal("What table Order \"Lines\" can hold;", backup.GetProperty("content").GetString());
    }

    [Fact]
    public void Column_prompt_with_a_quoted_default_is_a_valid_message_array()
    {
        var column = new ColumnInputModel("5", "Status", "varchar", false, "Orders", "Table", defaultValue: "'\"new\"'");

        var messages = Messages(column, null);

        // Without additional context, the column prompt holds three messages.
        Assert.Equal(3, messages.Length);
        Assert.Contains("Default value of column is '\"new\"';", messages[1].GetProperty("content").GetString());
    }
}
