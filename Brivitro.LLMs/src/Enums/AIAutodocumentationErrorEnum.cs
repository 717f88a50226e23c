/*
 * Defines the error kinds an autodocumentation result can carry and converts them to and from
 * readable phrases. GetName and GetValue use the same phrases, so each member round-trips. Neither
 * method throws, since an unknown member or string falls back to None.
 */
namespace Brivitro.LLMs.AIAutodocumentation.Enums
{
    public class AIAutodocumentationErrorEnum
    {
        public enum AIAutodocumentationError
        {
            None,
            ConnectionError,
            WrongParametersError,
            InputError,
            MissingDescription,
            NoDescription,
            TooSmallMaxTokensSet,
            RequestError
        }

        public static string GetName(AIAutodocumentationError error)
        {
            switch (error)
            {
                case AIAutodocumentationError.None: return "None";
                case AIAutodocumentationError.ConnectionError: return "Connection error";
                case AIAutodocumentationError.WrongParametersError: return "Wrong parameters error";
                case AIAutodocumentationError.InputError: return "Input error";
                case AIAutodocumentationError.MissingDescription: return "Missing description";
                case AIAutodocumentationError.NoDescription: return "No description";
                case AIAutodocumentationError.TooSmallMaxTokensSet: return "Too small max tokens set";
                case AIAutodocumentationError.RequestError: return "Request error";
                // Out-of-range casts such as (AIAutodocumentationError)99 are reported as "None"
                // instead of throwing.
                default: return "None";
            }
        }

        public static AIAutodocumentationError GetValue(string name)
        {
            // Matching is exact, so "connection error" in lower case or a null name returns None,
            // which cannot be told apart from a real "None".
            switch (name)
            {
                case "None": return AIAutodocumentationError.None;
                case "Connection error": return AIAutodocumentationError.ConnectionError;
                case "Wrong parameters error": return AIAutodocumentationError.WrongParametersError;
                case "Input error": return AIAutodocumentationError.InputError;
                case "Missing description": return AIAutodocumentationError.MissingDescription;
                case "No description": return AIAutodocumentationError.NoDescription;
                case "Too small max tokens set": return AIAutodocumentationError.TooSmallMaxTokensSet;
                case "Request error": return AIAutodocumentationError.RequestError;
                default: return AIAutodocumentationError.None;
            }
        }
    }
}
