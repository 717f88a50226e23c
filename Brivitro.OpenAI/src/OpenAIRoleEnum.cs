/*
 * Translates chat roles between the enum, upper-case names and lower-case strings. GetValue and
 * GetName are inverses for the four roles, while GetRole gives the lower-case form.
 */
using System;

namespace Brivitro.OpenAI
{
    public class OpenAIRoleEnum
    {
        public enum OpenAIRole { user, system, assistant, function }

        /// <summary>
        /// Matching is case-sensitive. Any unrecognised string, including null and lower-case
        /// "system", falls back to user rather than throwing.
        /// </summary>
        public static OpenAIRole GetValue(string value)
        {
            switch (value)
            {
                case "USER":
                    return OpenAIRole.user;
                case "SYSTEM":
                    return OpenAIRole.system;
                case "ASSISTANT":
                    return OpenAIRole.assistant;
                case "FUNCTION":
                    return OpenAIRole.function;
                default:
                    return OpenAIRole.user;
            }
        }

        /// <summary>
        /// Only a value cast from an undefined number reaches the default and throws; GetRole
        /// behaves the same way.
        /// </summary>
        public static string GetName(OpenAIRole role)
        {
            switch (role)
            {
                case OpenAIRole.user:
                    return "USER";
                case OpenAIRole.system:
                    return "SYSTEM";
                case OpenAIRole.assistant:
                    return "ASSISTANT";
                case OpenAIRole.function:
                    return "FUNCTION";
                default:
                    throw new ArgumentException($"Provided type ({role}) is not supported.");
            }
        }

        public static string GetRole(OpenAIRole role)
        {
            switch (role)
            {
                case OpenAIRole.user:
                    return "user";
                case OpenAIRole.system:
                    return "system";
                case OpenAIRole.assistant:
                    return "assistant";
                case OpenAIRole.function:
                    return "function";
                default:
                    throw new ArgumentException($"Provided type ({role}) is not supported.");
            }
        }
    }
}
