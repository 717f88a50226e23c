/*
 * Result handed back to callers: either a description, or an error code with a message and
 * details. The constructor decides which one it is. The error paths pass the message through
 * HideApiKeyInErrorMessage, and the description path capitalises the first letter.
 */
using Brivitro.OpenAI.Enums;
using System;
using System.Linq;

namespace Brivitro.OpenAI.Models.OutputModels
{
    // Model for storing OpenAi response message and error details
    public class OutputModel
    {
        /// <summary>
        /// If an error message contains this text, the whole message is replaced by
        /// WRONG_API_KEY_SUBSTITUTION.
        /// </summary>
        private const string WRONG_API_KEY_MESSAGE = "You can find your API key at https://platform.openai.com/account/api-keys.";
        private const string WRONG_API_KEY_SUBSTITUTION = "Incorrect API key provided. Please contact your admin or double check the API key in settings.";

        public string Id { get; set; }
        public string Description { get; set; }
        public OpenAIErrorEnum.OpenAIError Error { get; set; }
        public string ErrorMessage { get; set; }
        public string ErrorDetails { get; set; }

        public OutputModel()
        {
            Error = OpenAIErrorEnum.OpenAIError.none;
        }

        /// <summary>
        /// Chains to the parameterless constructor so Error is none on success.
        /// </summary>
        public OutputModel(string description) : this()
        {
            Description = UppercaseFirstLetter(description);
        }

        public OutputModel(OpenAIErrorEnum.OpenAIError error, string errorMessage, string errorDetails = null)
        {
            Error = error;
            ErrorMessage = HideApiKeyInErrorMessage(errorMessage);
            ErrorDetails = errorDetails;
        }

        /// <summary>
        /// Any service error body is reported as connection_error, and ErrorDetails stays null. A
        /// null Error object yields an empty ErrorMessage.
        /// </summary>
        public OutputModel(ErrorResponse error)
        {
            Error = OpenAIErrorEnum.OpenAIError.connection_error;
            ErrorMessage = HideApiKeyInErrorMessage(error.Error?.Message);
        }

        public string HideApiKeyInErrorMessage(string errorMessage)
        {
            if (string.IsNullOrEmpty(errorMessage)) return string.Empty;
            if (errorMessage.Contains(WRONG_API_KEY_MESSAGE))
            {
                return WRONG_API_KEY_SUBSTITUTION;
            }
            else return errorMessage;
        }

        /// <summary>
        /// Only the first character changes, e.g. "stores orders" becomes "Stores orders". Null and
        /// empty input are returned as they are.
        /// </summary>
        public string UppercaseFirstLetter(string input)
        {
            if (!string.IsNullOrEmpty(input))
            {
                char upperChar = char.ToUpper(input[0]);
                return $"{upperChar}{input.Substring(1)}";
            }
            return input;
        }
    }
}
