/*
 * Decides whether a request carries activity-tracking metadata by looking for three named headers.
 */
using Microsoft.AspNetCore.Http;

namespace Brivitro.Api.Services
{
    public static class ActivityTrackingHeaderHandler
    {
        public const string OBJECT_TYPE_HEADER = "X-Object-Type";
        public const string OBJECT_ID_HEADER = "X-Object-Id";
        public const string SECTION_HEADER = "X-Section";

        /// <summary>
        /// All three headers must be present. Only the keys are checked, so empty values still
        /// count as tracked.
        /// </summary>
        public static bool IsTracked(HttpRequest request) 
            => request.Headers.ContainsKey(OBJECT_TYPE_HEADER) &&
               request.Headers.ContainsKey(OBJECT_ID_HEADER) &&
               request.Headers.ContainsKey(SECTION_HEADER);
    }
}
