/*
 * Wraps an input model into one chat request and chooses between its full and backup messages by
 * how much output room remains. Content builds the JSON array lazily and caches each message, and
 * AdjustedMaxOutputTokens caches the fitted output size. MaxOutputTokens does the switching: if
 * the room for the full message is at or below the minimum, it moves to the backup message for
 * good and recomputes. Reading MaxOutputTokens before Content keeps both values about the same
 * message.
 */
using Brivitro.LLMs.AIAutodocumentation.Enums;
using Brivitro.LLMs.AIAutodocumentation.Helpers;

namespace Brivitro.LLMs.AIAutodocumentation.Models
{
    public class ModelRequest
    {
        private bool useBackupMessage;
        private string message;
        private string backupMessage;
        private readonly IInputModel inputModel;
        private readonly int requestedMaxOutputTokens;
        private readonly int contextWindowLength;
        private readonly int minMaxOutputMessageTokens;
        private readonly string additionalContext;

        private int? adjustedMaxOutputTokens;

        public string Content
        {
            get
            {
                // Each message is built once and cached; the flag only selects which cache is
                // read.
                string inputMessage = !useBackupMessage ? (message ?? (message = inputModel.GetMessage())) : (backupMessage ??= inputModel.GetBackupMessage());
                if (!string.IsNullOrEmpty(additionalContext))
                {
                    // Extra context becomes a trailing system message and is inserted as an
                    // escaped JSON string.
                    inputMessage+= $@",{{""role"": ""{AIAutodocumentationRoleEnum.GetRole(AIAutodocumentationRoleEnum.AIAutodocumentationRole.system)}"", 
                                ""content"": ""{InputModel.EscapeJson(additionalContext)}""}}";
                }
                // The brackets turn the comma-separated message objects into a JSON array.
                return $"[{inputMessage}]";
            }
        }
        /// <summary>
        /// The size is measured on the full Content, brackets and extra context included, and stays
        /// cached until MaxOutputTokens clears it.
        /// </summary>
        public int AdjustedMaxOutputTokens => adjustedMaxOutputTokens ??  (int)(adjustedMaxOutputTokens = TokensHelper.GetAdjustedMaxOutputTokens(Content, requestedMaxOutputTokens, contextWindowLength));

        public int MaxOutputTokens
        {
            get
            {
                // With a minimum of 200, an adjusted size of 150 switches to the backup. The
                // recomputed value is returned even if it is still small, since there is no second
                // check.
                if(AdjustedMaxOutputTokens <= minMaxOutputMessageTokens)
                {
                    useBackupMessage = true;
                    // Clearing the cache makes the next read recompute against the backup Content.
                    adjustedMaxOutputTokens = null;
                }
                return AdjustedMaxOutputTokens;
            }
        }

        public ModelRequest(IInputModel inputModel, int requestedMaxOutputTokens, int contextWindowLength, int minMaxOutputMessageTokens, string additionalContext = null)
        {
            this.inputModel = inputModel;
            this.requestedMaxOutputTokens = requestedMaxOutputTokens;
            this.contextWindowLength = contextWindowLength;
            this.minMaxOutputMessageTokens = minMaxOutputMessageTokens;
            this.additionalContext = additionalContext;
        }

    }
}
