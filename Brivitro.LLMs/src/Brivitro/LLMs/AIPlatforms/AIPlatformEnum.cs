/*
 * Maps the AIPlatform enum to and from fixed strings. GetName and GetValue use the same two
 * spellings, so a value survives a round trip, and both throw on anything else.
 */
using System;
using System.ComponentModel;

namespace Brivitro.LLMs.AIPlatforms
{
    public class AIPlatformEnum
    {
        public enum AIPlatform
        {
            OpenAI,
            AzureOpenAI
        }

        public static string GetName(AIPlatform platform)
        {
            switch (platform)
            {
                case AIPlatform.OpenAI: return "OpenAI";
                case AIPlatform.AzureOpenAI: return "AzureOpenAI";
                default: throw new InvalidEnumArgumentException("Provided platform enum value don't exist");
            }
        }

        public static AIPlatform GetValue(string platform)
        {
            // Matching is exact and case-sensitive, so "openai" or a null string falls to the
            // default and throws.
            switch (platform)
            {
                case "OpenAI": return AIPlatform.OpenAI;
                case "AzureOpenAI": return AIPlatform.AzureOpenAI;
                default: throw new ArgumentException($"Provided platform ({platform}) is not supported.");
            }
        }
    }
}
