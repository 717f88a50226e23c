/*
 * Estimates token counts from text length and trims a requested output size to fit a context
 * window.
 */
namespace Brivitro.LLMs.AIAutodocumentation.Helpers
{
    public static class TokensHelper
    {
        public static int CalculateTokens(string message)
        {
            // Takes a quarter of the character count and adds 10%, truncated, so 400 characters
            // give 100 + 10 = 110. A null message throws.
            int tokens = message.Length / 4;
            return (int)(tokens + tokens * 0.1);
        }


        public static int GetAdjustedMaxOutputTokens(string inputMessage, int requestedMaxOutputTokens, int contextWindowLength)
        {
            int inputTokens = CalculateTokens(inputMessage);

            if (requestedMaxOutputTokens + inputTokens < contextWindowLength)
            {
                return requestedMaxOutputTokens;
            }

            // Keeps the input estimate plus a 100-token margin out of the window. A 4096 window
            // and 3300 input tokens give 696, and the result can reach zero or go negative when
            // the input nearly fills the window.
            return contextWindowLength - inputTokens - 100;
        }

    }
}
