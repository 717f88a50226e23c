/*
 * Tells whether code is running outside an HTTP request.
 */
using Microsoft.AspNetCore.Http;

namespace Brivitro.Persistence.Common.Services
{
    public class BackgroundServiceContext : IBackgroundServiceContext
    {
        IHttpContextAccessor httpContextAccessor;

        public BackgroundServiceContext(IHttpContextAccessor httpContextAccessor)
        {
            this.httpContextAccessor = httpContextAccessor;
        }

        /// <summary>
        /// True whenever the accessor has no current HttpContext, as when work was not started by a
        /// request.
        /// </summary>
        public bool IsBackgroundService => httpContextAccessor.HttpContext is null;
    }
}
