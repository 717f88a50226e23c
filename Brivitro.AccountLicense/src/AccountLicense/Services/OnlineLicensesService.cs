/*
 * Gets the online license for an account, first from a memory cache and otherwise by posting the
 * subscription token and account id as a form to the account API. A successful reply body is
 * cached as raw JSON, the workflow installed cache is cleared, and the JSON is deserialized into a
 * LicenseFileModel. Invalid credentials, any exception, a non-success status and a body reporting
 * wrong data all end in SetEmptyLicense, which caches an empty string.
 */
using Brivitro.AccountLicense.Interfaces;
using Brivitro.AccountLicense.Models;
using Brivitro.LicenseFile;
using Brivitro.Persistence.Features.AccountLicense.Cache;
using Brivitro.Persistence.Features.Workflows.Cache.Interfaces;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace Brivitro.AccountLicense.Services
{
    public class OnlineLicensesService : IOnlineLicensesService
    {
        private const string ACCOUNT_API_URL = "https://api.account.example/api/v1/subscription-token/web/get";
        private readonly IOnlineLicenseMemoryCache onlineLicenseMemoryCache;
        private readonly IWorkflowInstalledMemoryCache workflowInstalledMemoryCache;
        private readonly ILogger<OnlineLicensesService> logger;

        public OnlineLicensesService(IOnlineLicenseMemoryCache onlineLicenseMemoryCache,
            IWorkflowInstalledMemoryCache workflowInstalledMemoryCache,
            ILogger<OnlineLicensesService> logger)
        {
            this.onlineLicenseMemoryCache = onlineLicenseMemoryCache;
            this.workflowInstalledMemoryCache = workflowInstalledMemoryCache;
            this.logger = logger;
        }

        public async Task<LicenseFileModel> GetOnlineLicenseAsync(LicenseCredentialsDTO licenseCredentialsDTO, CancellationToken cancellationToken = default)
        {
            // Tags every debug line of this call so interleaved calls can be told apart in the
            // log.
            var guid = Guid.NewGuid();
            try
            {
                // Null credentials, an empty token or a missing account id are rejected, and the
                // throw is caught by the catch below, so the caller gets the empty license instead
                // of an exception.
                if (licenseCredentialsDTO == null || string.IsNullOrEmpty(licenseCredentialsDTO.SubscriptionToken) || licenseCredentialsDTO.AccountId == null)
                {
                    logger.LogDebug($"License credentials are invalid. (GetOnlineLicenseAsync)-{guid}");
                    throw new ArgumentNullException(nameof(licenseCredentialsDTO));
                }

                // A hit returns whatever was cached, including the empty string stored by
                // SetEmptyLicense, so the API is not called again while that entry remains.
                if (onlineLicenseMemoryCache.TryGetValue(out var serializedLicense))
                {
                    var serializationResultState = string.IsNullOrEmpty(serializedLicense) ? "empty" : "json";
                    logger.LogDebug($"Online license loaded from cache ({serializationResultState}). (GetOnlineLicenseAsync)-{guid}");
                    return JsonConvert.DeserializeObject<LicenseFileModel>(serializedLicense);
                }

                logger.LogDebug($"Online license not found in cache. Getting from account API. (GetOnlineLicenseAsync)-{guid}");
                var parameters = new Dictionary<string, string>
                {
                    { "subscriptionToken", licenseCredentialsDTO.SubscriptionToken },
                    { "accountId", licenseCredentialsDTO.AccountId.ToString() }
                };
                var content = new FormUrlEncodedContent(parameters);

                using HttpClient client = new HttpClient();
                using HttpResponseMessage? responseMessage = await client.PostAsync(ACCOUNT_API_URL, content);
                // A non-success status skips this block and falls through to the empty license at
                // the end, without reaching the catch.
                if (responseMessage?.IsSuccessStatusCode == true)
                {
                    var apiResponse = await responseMessage.Content.ReadAsStringAsync();
                    // A success status with a body containing this phrase is treated as no
                    // license, and that empty result is cached too.
                    if (!string.IsNullOrEmpty(apiResponse)
                        // Check for wrong data content returned by the account API
                        && apiResponse.Contains("Wrong data"))
                    {
                        logger.LogDebug($"Wrong data received from account API. Status code: {responseMessage.StatusCode}. (GetOnlineLicenseAsync)-{guid}");
                        logger.LogDebug($"Setting empty online license. (GetOnlineLicenseAsync)-{guid}");
                        return SetEmptyLicense();
                    }

                    logger.LogDebug($"Online license loaded from account API. Setting memory cache value. (GetOnlineLicenseAsync)-{guid}");
                    // The raw string is cached, not the model, so each cache hit deserializes it
                    // again.
                    onlineLicenseMemoryCache.Set(apiResponse);

                    logger.LogDebug($"Clearing workflow installed memory cache. (GetOnlineLicenseAsync)-{guid}");
                    // Drops the cached installed flag that WorkflowLicenseSetterService checks, so
                    // a newly fetched license leads to a fresh look at the stored WORKFLOW_SET
                    // configuration.
                    workflowInstalledMemoryCache.Remove();

                    logger.LogDebug($"Returning deserialized online license. (GetOnlineLicenseAsync)-{guid}");
                    return JsonConvert.DeserializeObject<LicenseFileModel>(apiResponse);
                }
            }
            catch (Exception exception)
            {
                logger.LogError(exception, $"Error while getting online license. {exception.Message} {exception.InnerException?.Message}");
                logger.LogDebug($"Setting empty online license. (GetOnlineLicenseAsync)-{guid}");
                return SetEmptyLicense();
            }

            logger.LogDebug($"Returning empty license. (GetOnlineLicenseAsync)-{guid}");
            return SetEmptyLicense();
        }

        /// <summary>
        /// Caches an empty string and returns the model deserialized from it, and the cache branch
        /// above returns the same result for later calls.
        /// </summary>
        private LicenseFileModel SetEmptyLicense()
        {
            onlineLicenseMemoryCache.Set(string.Empty);
            return JsonConvert.DeserializeObject<LicenseFileModel>(string.Empty);
        }
    }
}
