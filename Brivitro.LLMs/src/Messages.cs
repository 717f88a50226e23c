/*
 * Holds the prompt templates that the input models fill with string.Format. The templates contain
 * no quotes or backslashes, so they sit inside JSON strings unescaped, and only the values
 * inserted into them are escaped.
 */
namespace Brivitro.LLMs.AIAutodocumentation
{
    internal class Messages
    {
        /// <summary>
        /// {0} is the object type in lower case and is repeated in each sentence.
        /// </summary>
        public static readonly string objectSystemMessage = @"You are a helpful AI assistant tasked with writing a description for {0}. Please ensure that the description does not redundantly mention the {0} properties provided by user. Please in description focus on deduced information about the content stored in a {0} based on the technical information provided by user. Avoid technical jargon and focus on presenting information in a clear and easily understandable manner";
        public static readonly string columnSystemMessage = @"You are a helpful AI assistant tasked with writing a description for {0} column. Please ensure that the description does not redundantly mention the column technical properties provided by user. Please in description focus on deduced information about the content stored in a column based on the technical information provided by user. Avoid technical jargon and focus on presenting information in a clear and easily understandable manner";
        /// <summary>
        /// The assistant templates are unfinished sentences placed as the final message of a
        /// request. Here {0} is the name and {1} the object type.
        /// </summary>
        public static readonly string assistantObjectMessage = @"The {0} {1} stores information about";
        /// <summary>
        /// {0} is the column name, {1} the parent's name and {2} the parent's object type.
        /// </summary>
        public static readonly string assistantColumnMessage = @"The {0} column in the {1} {2} stores";
    }
}
