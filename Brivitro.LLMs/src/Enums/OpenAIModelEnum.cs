/*
 * Describes the supported OpenAI chat models: their API names, display names, and the
 * context-window and default output-token numbers. GetName and GetValue convert between the enum
 * and the API names, and GetValue also accepts the enum-style spelling of the 16k model. Each
 * method handles an undefined value in its own way: some fall back to defaults, others throw.
 */
using System;

namespace Brivitro.LLMs.AIAutodocumentation.Enums
{
    public class OpenAIModelEnum
    {
        public enum OpenAIModel
        {
            gpt3_5,
            gpt3_5_16k,
            gpt_4,
            gpt_4_turbo,
            gpt_4o
        }

        /// <summary>
        /// Every declared member returns true. False comes only for integers cast to the enum
        /// outside its five members.
        /// </summary>
        public static bool IsActiveModel(OpenAIModel model)
        {
            switch (model)
            {
                case OpenAIModel.gpt3_5:
                case OpenAIModel.gpt3_5_16k:
                case OpenAIModel.gpt_4:
                case OpenAIModel.gpt_4_turbo:
                case OpenAIModel.gpt_4o:
                    return true;
                default: return false;
            }
        } 
        
        public static string GetName(OpenAIModel model)
        {
            switch (model)
            {
                case OpenAIModel.gpt3_5: return "gpt-3.5-turbo";
                case OpenAIModel.gpt3_5_16k: return "gpt-3.5-turbo-16k";
                case OpenAIModel.gpt_4: return "gpt-4";
                case OpenAIModel.gpt_4_turbo: return "gpt-4-turbo";
                case OpenAIModel.gpt_4o: return "gpt-4o";
                // An undefined value silently maps to the 3.5 turbo name, while GetDisplayName and
                // GetValue throw instead.
                default: return "gpt-3.5-turbo";
            }
        }

        public static string GetDisplayName(OpenAIModel model)
        {
            switch (model)
            {
                case OpenAIModel.gpt3_5: return "GPT 3.5 Turbo Model";
                case OpenAIModel.gpt3_5_16k: return "GPT 3.5 16K Turbo Model (Legacy)";
                case OpenAIModel.gpt_4: return "GPT 4 Model";
                case OpenAIModel.gpt_4_turbo: return "GPT 4 Turbo Model";
                case OpenAIModel.gpt_4o: return "GPT 4 Omni Model";
                default: throw new ArgumentException($"Provided model ({model}) is no longer supported.");
            }
        }

        public static OpenAIModel GetValue(string model)
        {
            switch (model)
            {
                case "gpt-3.5-turbo": return OpenAIModel.gpt3_5;
                case "gpt-3.5-turbo-16k": 
                // Both the API name and the member-style text "gpt3_5_16k" map to the 16k model,
                // so a stored enum name is also accepted.
                case "gpt3_5_16k": return OpenAIModel.gpt3_5_16k;
                case "gpt-4": return OpenAIModel.gpt_4;
                case "gpt-4-turbo": return OpenAIModel.gpt_4_turbo;
                case "gpt-4o": return OpenAIModel.gpt_4o;
                default: throw new ArgumentException($"Provided model ({model}) is no longer supported.");
            }
        }

        /// <summary>
        /// Window sizes in tokens, suited to ModelRequest's contextWindowLength. An undefined value
        /// gets 4000.
        /// </summary>
        public static int GetContextWindowLength(OpenAIModel model)
        {
            switch (model)
            {
                case OpenAIModel.gpt_4: return 8191;
                case OpenAIModel.gpt3_5: return 4096;
                case OpenAIModel.gpt3_5_16k: return 16384;
                case OpenAIModel.gpt_4_turbo: return 128000;
                case OpenAIModel.gpt_4o: return 128000;
                default: return 4000;
            }
        }

        /// <summary>
        /// Default requested output tokens per model. Each stays below its model's window (for
        /// example 1500 of 4096 for gpt3_5), and undefined values get 1000.
        /// </summary>
        public static int GetDefaultTokens(OpenAIModel model)
        {
            switch (model)
            {
                case OpenAIModel.gpt_4: return 1000;
                case OpenAIModel.gpt3_5: return 1500;
                case OpenAIModel.gpt3_5_16k: return 2000;
                case OpenAIModel.gpt_4_turbo: return 4000;
                case OpenAIModel.gpt_4o: return 4000;
                default: return 1000;
            }
        }

        
    }
}
