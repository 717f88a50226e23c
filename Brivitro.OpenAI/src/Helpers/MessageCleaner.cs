namespace Brivitro.OpenAI.Helpers;

public class MessageCleaner
{
    public string RemoveSpecialCharacters(string input)
    {
        if (input == null)
        {
            return input;
        }
        // Strips only the leading run of characters that are not ASCII letters or digits, so ":
        // The table" becomes "The table".
        var regex = new System.Text.RegularExpressions.Regex(@"^[^a-zA-Z0-9]*");
        return regex.Replace(input, "");
    }

    public string CleanDescription(string description)
    {
        if (string.IsNullOrEmpty(description))
        {
            return description;
        }

        // Escaped quotes are replaced before plain quotes and backslashes, so a\"b becomes a'b
        // rather than a 'b.
        return description.Replace('\r', ' ').Replace('\n', ' ').Replace("\\\"", "'").Replace("\"", "'").Replace('\\', ' ');
    }
}
