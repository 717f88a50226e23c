/*
 * Registers the activity-log repository and time handler as scoped services, so each request scope
 * gets its own instance.
 */
using Brivitro.Api.Services;
using Brivitro.Persistence.Features.ActivityLogs;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Api.Extensions.ServiceCollection
{
    public static class ActivityLogCollectionExtension
    {
        public static void AddActivityLog(this IServiceCollection services)
        {
            services.AddScoped<IActivityLogsRepository, ActivityLogsRepository>();
            services.AddScoped<IActivityLogTimeHandler, ActivityLogTimeHandler>();
        }
            
    }
}
