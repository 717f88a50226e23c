/*
 * Static lookup tables for the supported models. Each enum member maps to the identifier sent in
 * requests, a display label, the endpoint and three token figures, and GetValue maps identifier
 * strings back to members. OpenAIParameters uses GetName, GetDefaultTokens and GetMessageMaxTokens
 * when building a request body. OpenAIClient uses GetUrl and IsActiveModel before sending a
 * request and before deserializing the reply.
 */
using System;

namespace Brivitro.OpenAI
{
    public class OpenAIModelEnum
    {
        /// <summary>
        /// Member names differ from the API identifiers; GetName and GetValue translate between the
        /// two.
        /// </summary>
        public enum OpenAIModel { gpt3_5, gpt3_5_16k, gpt_4, gpt_4_turbo, gpt_4o }

        /// <summary>
        /// True for all five declared members. Only a value cast from an undefined number returns
        /// false, which makes GetUrl and DeserializeResponse throw.
        /// </summary>
        public static bool IsActiveModel(OpenAIModel model)
        {
            return model == OpenAIModel.gpt3_5 || model == OpenAIModel.gpt3_5_16k || model == OpenAIModel.gpt_4 ||
                   model == OpenAIModel.gpt_4_turbo || model == OpenAIModel.gpt_4o;
        }

        /// <summary>
        /// Undefined values fall back to the gpt3_5 identifier instead of throwing, unlike
        /// GetDisplayName and GetValue.
        /// </summary>
        public static string GetName(OpenAIModel model)
        {
            switch (model)
            {
                case OpenAIModel.gpt3_5:
                    return "gpt-3.5-turbo";
                case OpenAIModel.gpt3_5_16k:
                    return "gpt-3.5-turbo-16k";
                case OpenAIModel.gpt_4:
                    return "gpt-4";
                case OpenAIModel.gpt_4_turbo:
                    return "gpt-4-turbo";
                case OpenAIModel.gpt_4o:
                    return "gpt-4o";
                default:
                    return "gpt-3.5-turbo";
            }
        }

        public static string GetDisplayName(OpenAIModel model)
        {
            switch (model)
            {
                case OpenAIModel.gpt3_5:
                    return "GPT 3.5 Turbo Model";
                case OpenAIModel.gpt3_5_16k:
                    return "GPT 3.5 16K Turbo Model (Legacy)";
                case OpenAIModel.gpt_4:
                    return "GPT 4 Model";
                case OpenAIModel.gpt_4_turbo:
                    return "GPT 4 Turbo Model";
                case OpenAIModel.gpt_4o:
                    return "GPT 4 Omni Model";
                default:
                    throw new ArgumentException($"Provided model ({model}) is no longer supported.");
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive. Besides the API identifiers it accepts
        /// "gpt3_5_16k", the enum member spelling, and any other string throws ArgumentException.
        /// </summary>
        public static OpenAIModel GetValue(string model)
        {
            switch (model)
            {
                case "gpt-3.5-turbo":
                    return OpenAIModel.gpt3_5;
                case "gpt-3.5-turbo-16k":
                case "gpt3_5_16k":
                    return OpenAIModel.gpt3_5_16k;
                case "gpt-4":
                    return OpenAIModel.gpt_4;
                case "gpt-4-turbo":
                    return OpenAIModel.gpt_4_turbo;
                case "gpt-4o":
                    return OpenAIModel.gpt_4o;
                default:
                    throw new ArgumentException("Provided model (" + model + ") is no longer supported.");
            }
        }

        /// <summary>
        /// Every active model posts to the same chat completions endpoint.
        /// </summary>
        public static string GetUrl(OpenAIModel model)
        {
            if (IsActiveModel(model))
                return "https://api.openai.com/v1/chat/completions";
            else
                throw new ArgumentException($"Provided model ({model}) is no longer supported.");
        }

        /// <summary>
        /// Returns a fixed figure for each model, with 4000 for an undefined value.
        /// </summary>
        public static int GetMaxTokens(OpenAIModel model)
        {
            switch (model)
            {
                case OpenAIModel.gpt_4:
                    return 8191;
                case OpenAIModel.gpt3_5:
                    return 4096;
                case OpenAIModel.gpt3_5_16k:
                    return 16384;
                case OpenAIModel.gpt_4_turbo:
                    return 128000;
                case OpenAIModel.gpt_4o:
                    return 128000;
                default:
                    return 4000;
            }
        }

        /// <summary>
        /// Becomes MaxTokens when OpenAIParameters is built with its short constructor, e.g. 1000
        /// for gpt_4.
        /// </summary>
        public static int GetDefaultTokens(OpenAIModel model)
        {
            switch (model)
            {
                case OpenAIModel.gpt_4:
                    return 1000;
                case OpenAIModel.gpt3_5:
                    return 1500;
                case OpenAIModel.gpt3_5_16k:
                    return 2000;
                case OpenAIModel.gpt_4_turbo:
                case OpenAIModel.gpt_4o:
                    return 4000;
                default:
                    return 1000;
            }
        }

        /// <summary>
        /// OpenAIParameters.GetTokensAmount uses this as the budget that prompt tokens plus
        /// max_tokens must stay under, e.g. 2500 for gpt_4.
        /// </summary>
        public static int GetMessageMaxTokens(OpenAIModel model)
        {
            switch (model)
            {
                case OpenAIModel.gpt_4:
                    return 2500;
                case OpenAIModel.gpt3_5:
                    return 1500;
                case OpenAIModel.gpt3_5_16k:
                    return 2000;
                case OpenAIModel.gpt_4_turbo:
                case OpenAIModel.gpt_4o:
                    return 4000;
                default:
                    return 1500;
            }
        }
    }
}
