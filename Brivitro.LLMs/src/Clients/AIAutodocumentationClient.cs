/*
 * Turns an input item into a model-written description through a Semantic Kernel chat completion
 * service and reports every outcome as an OutputModel instead of throwing. GetDescription guards
 * and catches. GetDescriptionFromModel builds a ModelRequest from the subclass's token limits and
 * checks it. GetModelResponse sends the request content as a single user message. Subclasses
 * supply the limits and execution settings, must assign kernel, and share one
 * CancellationTokenSource across all requests of the instance.
 */
using Brivitro.LLMs.AIAutodocumentation.Enums;
using Brivitro.LLMs.AIAutodocumentation.Models;
using Microsoft.SemanticKernel;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.LLMs.AIAutodocumentation.Helpers;
using Microsoft.SemanticKernel.ChatCompletion;

namespace Brivitro.LLMs.AIAutodocumentation.Clients
{
    internal interface IAIAutodocumentationClient
    {
        Task<OutputModel> GetDescription(IInputModel inputModel);
    }

    public abstract class AIAutodocumentationClient : IAIAutodocumentationClient, IDisposable
    {
        /// <summary>
        /// Passed to ModelRequest along with the model limits; how it bounds MaxOutputTokens is
        /// decided there.
        /// </summary>
        private const int MIN_MAX_OUTPUT_MESSAGE_TOKENS = 30;

        /// <summary>
        /// Stays null here; a subclass must build it before GetDescription, or the call to
        /// GetRequiredService fails and the caller gets a RequestError.
        /// </summary>
        protected Kernel kernel = null;

        /// <summary>
        /// One source serves every request of this instance, so after a cancel the token stays
        /// cancelled for later requests as well.
        /// </summary>
        private readonly CancellationTokenSource cts = new CancellationTokenSource();

        /// <summary>
        /// Handed to ModelRequest unchanged; null when the parameterless constructor is used.
        /// </summary>
        protected string additionalContext;

        protected AIAutodocumentationClient()
        {
            this.additionalContext = null;
        }

        protected AIAutodocumentationClient(string additionalContext)
        {
            this.additionalContext = additionalContext;
        }

        protected abstract int GetContextWindowLength();

        protected abstract int GetMaxTokens();

        protected abstract PromptExecutionSettings GetPromptExecutionSettings(int maxOutputTokens);

        public async Task<OutputModel> GetDescription(IInputModel inputModel)
        {
            // A null input is reported as InputError without contacting the model.
            if (inputModel == null)
            {
                return new OutputModel(AIAutodocumentationErrorEnum.AIAutodocumentationError.InputError, "Inputed object was null");
            }
            try
            {
                return await GetDescriptionFromModel(inputModel);
            }
            catch (TaskCanceledException exception)
            {
                // Cancellation through CancelRequest surfaces here and is reported with error
                // None, not as a failure.
                return new OutputModel(AIAutodocumentationErrorEnum.AIAutodocumentationError.None, "Request canceled", exception.StackTrace);
            }
            catch (HttpRequestException exception)
            {
                return new OutputModel(AIAutodocumentationErrorEnum.AIAutodocumentationError.ConnectionError, exception.Message, exception.StackTrace);
            }
            catch (Exception exception)
            {
                // Anything else, including exceptions from the subclass hooks, becomes
                // RequestError carrying the exception message.
                return new OutputModel(AIAutodocumentationErrorEnum.AIAutodocumentationError.RequestError, exception.Message, exception.StackTrace);
            }
        }

        private async Task<OutputModel> GetDescriptionFromModel(IInputModel inputModel)
        {
            // Token limits are read from the subclass at call time, so changed settings apply to
            // the next request.
            var modelRequest = new ModelRequest(inputModel, GetMaxTokens(), GetContextWindowLength(), MIN_MAX_OUTPUT_MESSAGE_TOKENS, additionalContext);

            // A non-positive output budget means the input leaves no room in the context window,
            // so no request is sent.
            if (modelRequest.MaxOutputTokens <= 0)
            {
                return new OutputModel(AIAutodocumentationErrorEnum.AIAutodocumentationError.TooSmallMaxTokensSet, "Input tokens and output tokens sum are greater than model context window" +
                                                                                                                  "\nTry to increase \"Max tokens\" model parameter");
            }

            var response = await GetModelResponse(modelRequest);

            // A null or empty reply, including a null message from the service, becomes
            // NoDescription; otherwise the cleaned text is returned together with the input's Id.
            return !string.IsNullOrEmpty(response) ? new OutputModel(MessageCleaner.RemoveSpecialCharacters(response), inputModel.Id) :
                                                          new OutputModel(AIAutodocumentationErrorEnum.AIAutodocumentationError.NoDescription, "");
        }

        private async Task<string> GetModelResponse(ModelRequest modelRequest)
        {
            // The budget computed by ModelRequest, not GetMaxTokens, is what caps the reply
            // length.
            var promptExecutionSettings = GetPromptExecutionSettings(modelRequest.MaxOutputTokens);
            // A fresh history on each call means every request is a single user message with no
            // earlier turns.
            var chatHistory = new ChatHistory();
            chatHistory.AddUserMessage(modelRequest.Content);
            var chatCompletionService = kernel.GetRequiredService<IChatCompletionService>();
            var result = await chatCompletionService.GetChatMessageContentAsync(chatHistory, promptExecutionSettings, kernel, cts.Token);
            return result?.Content;
        }

        public void CancelRequest()
        {
            if (cts.IsCancellationRequested)
            {
                return;
            }

            cts.Cancel();
        }

        public void Dispose()
        {
            // Cancelled first, so a CancelRequest after disposal returns at the guard and does not throw.
            CancelRequest();
            cts.Dispose();
        }
    }
}
