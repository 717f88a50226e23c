/*
 * Holds the result of one description request: either a description with the id of the described
 * item, or an error kind with a message and details. Error is None for successful results and
 * after the parameterless constructor.
 */
using Brivitro.LLMs.AIAutodocumentation.Enums;
using System;
using System.Linq;
using static Brivitro.LLMs.AIAutodocumentation.Enums.AIAutodocumentationErrorEnum;

namespace Brivitro.LLMs.AIAutodocumentation.Models
{
    public class OutputModel
    {
        private const string WRONG_API_KEY_MESSAGE = "You can find your API key at https://platform.openai.com/account/api-keys.";
        private const string WRONG_API_KEY_SUBSTITUTION = "Incorrect API key provided. Please contact your admin or double check the API key in settings.";
        public string Id { get; set; }
        public string Description { get; set; }
        public AIAutodocumentationError Error { get; set; }
        public string ErrorMessage { get; set; }
        public string ErrorDetails { get; set; }

        public OutputModel() { Error = AIAutodocumentationError.None; }
        /// <summary>
        /// Upper-cases the first letter of the description. Null or empty descriptions pass through
        /// as they are.
        /// </summary>
        public OutputModel(string description, string id): this() 
        { 
            Description = UppercaseFirstLetter(description);
            Id = id;
        }
        /// <summary>
        /// This constructor does not chain to the parameterless one; Error comes from the argument
        /// instead.
        /// </summary>
        public OutputModel(AIAutodocumentationError error, string errorMessage, string errorDetails = null)
        {
            Error = error;
            ErrorMessage = HideApiKeyInErrorMessage(errorMessage);
            ErrorDetails = errorDetails;
        }

        /// <summary>
        /// A message containing the fixed API-key hint text is replaced whole by the substitution
        /// text. A null or empty message becomes empty.
        /// </summary>
        private static string HideApiKeyInErrorMessage(string errorMessage)
        {
            if (string.IsNullOrEmpty(errorMessage))
            {
                return string.Empty;
            }
            if(errorMessage.Contains(WRONG_API_KEY_MESSAGE))
            {
                return WRONG_API_KEY_SUBSTITUTION;
            }
            return errorMessage;
        }

        private static string UppercaseFirstLetter(string input)
        {
            if (!string.IsNullOrEmpty(input))
            {
                // Only index 0 changes, so "stores orders" becomes "Stores orders".
                return char.ToUpper(input[0]) + input.Substring(1);
            }
            return input;
        }
    }
}
