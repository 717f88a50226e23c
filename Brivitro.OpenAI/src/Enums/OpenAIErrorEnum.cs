/*
 * Maps each error value to a readable label and back again. GetName and GetValue invert each other
 * for all seven defined values. Both fall back to none for anything else, so a round trip never
 * fails, but unknown input is read as no error.
 */
namespace Brivitro.OpenAI.Enums;

public class OpenAIErrorEnum
{
    public enum OpenAIError
    {
        none,
        parsing_error,
        connection_error,
        wrong_parameters_error,
        input_error,
        missing_description,
        no_description
    }

    public static string GetName(OpenAIError error)
    {
        switch (error)
        {
            case OpenAIError.none: 
                return "None";
            case OpenAIError.parsing_error: 
                return "Parsing error";
            case OpenAIError.connection_error: 
                return "Connection error";
            case OpenAIError.wrong_parameters_error: 
                return "Wrong parameters error";
            case OpenAIError.input_error: 
                return "Input error";
            case OpenAIError.missing_description:
                return "Missing description";
            case OpenAIError.no_description:
                return "No description";
            // Reached only by a value outside the seven members, such as a cast integer, which
            // gets the same label as none.
            default: return "None";
        }
    }

    /// <summary>
    /// Matching is exact and case-sensitive, so "parsing error" or a null name lands in default and
    /// gives none.
    /// </summary>
    public static OpenAIError GetValue(string name)
    {
        switch (name)
        {
            case "None":
                return OpenAIError.none;
            case "Parsing error":
                return OpenAIError.parsing_error;
            case "Connection error":
                return OpenAIError.connection_error;
            case "Wrong parameters error":
                return OpenAIError.wrong_parameters_error;
            case "Input error":
                return OpenAIError.input_error;
            case "Missing description":
                return OpenAIError.missing_description;
            case "No description":
                return OpenAIError.no_description;
            default:
                return OpenAIError.none;
        }
    }
}
