/*
 * Converts chat roles between the enum, the upper-case names used by GetName and GetValue, and the
 * lower-case strings that GetRole writes into the "role" field of prompt messages.
 */
using System;

namespace Brivitro.LLMs.AIAutodocumentation.Enums
{
    public class AIAutodocumentationRoleEnum
    {
        public enum AIAutodocumentationRole
        {
            user,
            system,
            assistant,
            function
        }

        public static AIAutodocumentationRole GetValue(string value)
        {
            // Only upper-case spellings match. Anything else, including lower-case "system" or
            // null, becomes user rather than failing.
            switch (value)
            {
                case "USER":
                    return AIAutodocumentationRole.user;
                case "SYSTEM":
                    return AIAutodocumentationRole.system;
                case "ASSISTANT":
                    return AIAutodocumentationRole.assistant;
                case "FUNCTION":
                    return AIAutodocumentationRole.function;
                default: return AIAutodocumentationRole.user;
            }
        }

        public static string GetName(AIAutodocumentationRole role)
        {
            switch (role)
            {
                case AIAutodocumentationRole.user: return "USER";
                case AIAutodocumentationRole.system: return "SYSTEM";
                case AIAutodocumentationRole.assistant: return "ASSISTANT";
                case AIAutodocumentationRole.function: return "FUNCTION";
                // Reached only for out-of-range casts; unlike GetValue, this direction throws.
                default: throw new ArgumentException($"Provided type ({role}) is not supported.");
            }
        }

        /// <summary>
        /// The output of GetRole is not accepted by GetValue: GetValue("system") returns user, not
        /// system.
        /// </summary>
        public static string GetRole(AIAutodocumentationRole role)
        {
            switch (role)
            {
                case AIAutodocumentationRole.user: return "user";
                case AIAutodocumentationRole.system: return "system";
                case AIAutodocumentationRole.assistant: return "assistant";
                case AIAutodocumentationRole.function: return "function";
                default: throw new ArgumentException($"Provided type ({role}) is not supported.");
            }
        }
    }
}
