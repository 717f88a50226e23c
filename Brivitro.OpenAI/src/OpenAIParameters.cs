/*
 * Holds the request settings and renders the JSON request body for an object or a column.
 * GetPrompt asks ValidateTokensAndMessage for a message and a max_tokens value. That method
 * estimates the message's tokens with CalculateTokens and lets GetTokensAmount fit max_tokens into
 * the model's budget. When no room is left, it switches to the backup message from MessageBuilder.
 */
using Brivitro.OpenAI.Helpers;
using System.Globalization;

namespace Brivitro.OpenAI
{
    public class OpenAIParameters
    {
        public OpenAIModelEnum.OpenAIModel Model { get; private set; }
        public int MaxTokens { get; private set; }
        public double Temperature { get; private set; }
        public double FrequencyPenalty { get; private set; }
        public double PresencePenalty { get; private set; }
        public string ApiKey { get; private set; }

        // Main and full constructor
        public OpenAIParameters(string apiKey, OpenAIModelEnum.OpenAIModel model, int maxTokens, double temperature, double frequencyPenalty, double presencePenalty)
        {
            ApiKey = apiKey;
            Model = model;
            MaxTokens = maxTokens;
            Temperature = temperature;
            FrequencyPenalty = frequencyPenalty;
            PresencePenalty = presencePenalty;
        }

        // Constructor with default parameters
        public OpenAIParameters(string apiKey, OpenAIModelEnum.OpenAIModel model)
        {
            ApiKey = apiKey;
            Model = model;
            MaxTokens = OpenAIModelEnum.GetDefaultTokens(model);
            Temperature = 0.5;
            FrequencyPenalty = 0.7;
            PresencePenalty = 0.5;
        }

        public string GetPrompt(BaseInputModel objectModel)
        {
            var (tokens, promptMessage) = ValidateTokensAndMessage(objectModel);
            // The body is built by string interpolation. promptMessage is inserted verbatim as the
            // "messages" value, so it must already be JSON text. The doubles use the invariant
            // culture, so 0.5 is written "0.50" even where the locale uses a decimal comma.
            return $@"
        {{
            ""model"": ""{OpenAIModelEnum.GetName(Model)}"",
            ""messages"": {promptMessage},
            ""max_tokens"": {tokens},
            ""temperature"": {Temperature.ToString("0.00", CultureInfo.InvariantCulture)},
            ""frequency_penalty"": {FrequencyPenalty.ToString("0.00", CultureInfo.InvariantCulture)},
            ""presence_penalty"": {PresencePenalty.ToString("0.00", CultureInfo.InvariantCulture)}
        }}";
        }

        /// <summary>
        /// Same body as the object overload, built from a column's message.
        /// </summary>
        public string GetPrompt(ColumnInputModel Column)
        {
            var (tokens, promptMessage) = ValidateTokensAndMessage(Column);
            return $@"
        {{
            ""model"": ""{OpenAIModelEnum.GetName(Model)}"",
            ""messages"": {promptMessage},
            ""max_tokens"": {tokens},
            ""temperature"": {Temperature.ToString("0.00", CultureInfo.InvariantCulture)},
            ""frequency_penalty"": {FrequencyPenalty.ToString("0.00", CultureInfo.InvariantCulture)},
            ""presence_penalty"": {PresencePenalty.ToString("0.00", CultureInfo.InvariantCulture)}
        }}";
        }
        private (int tokens, string message) ValidateTokensAndMessage(BaseInputModel objectModel)
        {
            var message = MessageBuilder.GetMessage(objectModel);
            var messageTokensAmount = CalculateTokens(message);
            var tokens = GetTokensAmount(messageTokensAmount);

            // A budget of zero or less means the full message leaves no room for an answer. In
            // that case the shorter backup message is used and its budget is computed again.
            if (tokens <= 0)
            {
                var backupMessage = MessageBuilder.GetBackupMessage(objectModel);
                var backupTokensAmount = CalculateTokens(backupMessage);
                return (GetTokensAmount(backupTokensAmount), backupMessage);
            }
            else
            {
                return (tokens, message);
            }
        }

        private (int tokens, string message) ValidateTokensAndMessage(ColumnInputModel column)
        {
            var message = MessageBuilder.GetMessage(column);
            var messageTokensAmount = CalculateTokens(message);
            var tokens = GetTokensAmount(messageTokensAmount);

            if (tokens <= 0)
            {
                var backupMessage = MessageBuilder.GetBackupMessage(column);
                var backupTokensAmount = CalculateTokens(backupMessage);
                return (GetTokensAmount(backupTokensAmount), backupMessage);
            }
            else
            {
                return (tokens, message);
            }
        }

        /// <summary>
        /// Rough estimate of four characters per token plus a 10% margin, both truncated to
        /// integers: 1000 characters give 250 + 25 = 275.
        /// </summary>
        private int CalculateTokens(string message)
        {
            var tokens = message.Length / 4;
            var breakAmount = (int)(tokens * 0.1);
            return tokens + breakAmount;
        }

        /// <summary>
        /// Keeps MaxTokens if it fits together with the prompt under the model's message budget;
        /// otherwise shrinks it to what is left minus 100. With gpt_4 defaults (1000, budget 2500)
        /// and 275 prompt tokens, 1275 &lt; 2500, so 1000 is kept. With gpt3_5 defaults (1500,
        /// budget 1500), the same prompt gives 1500 - 275 - 100 = 1125. A prompt of 1400 or more
        /// tokens gives zero or less.
        /// </summary>
        private int GetTokensAmount(int tokens)
        {
            if (MaxTokens + tokens < OpenAIModelEnum.GetMessageMaxTokens(Model))
            {
                return MaxTokens;
            }
            else
            {
                return OpenAIModelEnum.GetMessageMaxTokens(Model) - tokens - 100;
            }
        }
    }
}
