/*
 * Sends one prompt per call to the chat completions endpoint and converts the reply into an
 * OutputModel. A public GetDescription overload checks its input, then HandleRequest runs
 * GetObjectRequest or GetColumnRequest. These build the JSON body through
 * OpenAIParameters.GetPrompt, post it in GetRequestAsync, and let GetRequest map the deserialized
 * reply to a description or an error. HandleRequest turns exceptions into error-coded
 * OutputModels, and the input's Id is copied onto the result afterwards. One HttpClient and one
 * CancellationTokenSource live for the client's lifetime and are released by Dispose.
 */
using Brivitro.OpenAI.Enums;
using Brivitro.OpenAI.Helpers;
using Brivitro.OpenAI.Models;
using Brivitro.OpenAI.Models.OutputModels;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.OpenAI
{
    public class OpenAIClient : IAIClient, IDisposable
    {
        private readonly HttpClient httpClient;
        private readonly OpenAIParameters parameters;
        /// <summary>
        /// Shared by every request and never replaced, so once CancelRequest has run, later
        /// requests through this instance are cancelled as well.
        /// </summary>
        private readonly CancellationTokenSource cts = new CancellationTokenSource();

        public OpenAIClient(OpenAIParameters parameters)
        {
            httpClient = new HttpClient();
            this.parameters = parameters;
        }

        public async System.Threading.Tasks.Task<OutputModel> GetDescription(BaseInputModel objectModel)
        {
            if (objectModel == null)
            {
                // A null input returns input_error without reaching HandleRequest, so Id stays
                // unset.
                return new OutputModel(OpenAIErrorEnum.OpenAIError.input_error, "Inputed object was null");
            }

            // The request is passed as a lambda so that exceptions raised while building the
            // prompt are also caught by HandleRequest, such as the ArgumentException for an
            // unsupported model.
            var response = await HandleRequest(() => GetObjectRequest(objectModel));
            response.Id = objectModel.Id;
            return response;
        }

        public async System.Threading.Tasks.Task<OutputModel> GetDescription(ColumnInputModel columnModel)
        {
            if (columnModel == null)
            {
                return new OutputModel(OpenAIErrorEnum.OpenAIError.input_error, "Inputed object was null");
            }

            var response = await HandleRequest(() => GetColumnRequest(columnModel));
            response.Id = columnModel.Id;
            return response;
        }

        /// <summary>
        /// Maps exception types to error codes: JSON failures to parsing_error, ArgumentException
        /// to wrong_parameters_error, HttpRequestException to connection_error, and anything else
        /// to input_error. Cancellation is reported with error none.
        /// </summary>
        private async System.Threading.Tasks.Task<OutputModel> HandleRequest(Func<System.Threading.Tasks.Task<OutputModel>> request)
        {
            try
            {
                return await request();
            }
            catch (TaskCanceledException ex)
            {
                return new OutputModel(OpenAIErrorEnum.OpenAIError.none, "OpenAI request canceled", ex.StackTrace);
            }
            catch (JsonException ex)
            {
                return new OutputModel(OpenAIErrorEnum.OpenAIError.parsing_error, ex.Message, ex.StackTrace);
            }
            catch (ArgumentException ex)
            {
                return new OutputModel(OpenAIErrorEnum.OpenAIError.wrong_parameters_error, ex.Message, ex.StackTrace);
            }
            catch (HttpRequestException ex)
            {
                return new OutputModel(OpenAIErrorEnum.OpenAIError.connection_error, ex.Message, ex.StackTrace);
            }
            catch (Exception ex)
            {
                return new OutputModel(OpenAIErrorEnum.OpenAIError.input_error, ex.Message, ex.StackTrace);
            }
        }
        
        private async System.Threading.Tasks.Task<OutputModel> GetObjectRequest(BaseInputModel objectModel)
        {
            return await GetRequest(async () => await GetRequestAsync(parameters.GetPrompt(objectModel)));
        }
        
        private async System.Threading.Tasks.Task<OutputModel> GetColumnRequest(ColumnInputModel columnModel)
        {
            return await GetRequest(async () => await GetRequestAsync(parameters.GetPrompt(columnModel)));
        }

        private async System.Threading.Tasks.Task<OutputModel> GetRequest(Func<System.Threading.Tasks.Task<ChatCompletionResponse>> requestFunc)
        {
            var response = await requestFunc();

            // An exact type check is used because ErrorResponse is also a ChatCompletionResponse;
            // this branch is taken after a non-OK status.
            if (response != null && response.GetType() == typeof(ErrorResponse))
            {
                return new OutputModel((ErrorResponse)response);
            }
            
            if (response == null || response.Response == null)
            {
                return new OutputModel(OpenAIErrorEnum.OpenAIError.no_description, "Returned answer was null");
            }

            // Only the first choice is used. Its content goes through
            // MessageCleaner.RemoveSpecialCharacters, and then OutputModel capitalises the first
            // letter.
            var description = response.Response.First().Message.Content;
            MessageCleaner cleaner = new MessageCleaner();
            return new OutputModel(cleaner.RemoveSpecialCharacters(description));
        }

        private async System.Threading.Tasks.Task<ChatCompletionResponse> GetRequestAsync(string prompt)
        {
            try
            {
                var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, OpenAIModelEnum.GetUrl(parameters.Model));
                // The API key is sent as a bearer token on each request, and the prompt string is
                // posted as the JSON body.
                httpRequestMessage.Headers.Add("Authorization", "Bearer " + parameters.ApiKey);
                httpRequestMessage.Content = new StringContent(prompt, Encoding.UTF8, "application/json");

                var response = await httpClient.SendAsync(httpRequestMessage, cts.Token);
                var jsonResponse = response.Content.ReadAsStringAsync();

                // Any status other than 200 is read as an error body. A success body goes through
                // DeserializeResponse, which still rejects inactive models with an
                // ArgumentException.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    return JsonConvert.DeserializeObject<ErrorResponse>(jsonResponse.Result);
                }

                return DeserializeResponse(jsonResponse.Result);
            }
            catch (TaskCanceledException)
            {
                // Cancellation is rethrown as TaskCanceledException so HandleRequest reports it
                // with error none.
                throw new TaskCanceledException();
            }
        }

        private ChatCompletionResponse DeserializeResponse(string response)
        {
            if(OpenAIModelEnum.IsActiveModel(parameters.Model))
            {                
                return JsonConvert.DeserializeObject<ChatCompletionResponse>(response);
            }
            else
            {
                throw new ArgumentException("Provided model (" + OpenAIModelEnum.GetName(parameters.Model) + ") is no longer supported.");
            }
        }

        /// <summary>
        /// Calling it again after cancellation does nothing.
        /// </summary>
        public void CancelRequest()
        {
            if (cts.IsCancellationRequested)
            {
                return;
            }
            cts.Cancel();
        }

        /// <summary>
        /// Disposes the token source and the HTTP client; the instance cannot send requests
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            cts.Dispose();
            httpClient.Dispose();
        }
    }
}
