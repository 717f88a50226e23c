/*
 * Offers two alternative registration sets for session, authorization and license services: a
 * regular one and a demo one. If both were called, the later call's registrations would be the
 * ones returned when a single instance is resolved.
 */
using Brivitro.Api.Services;
using Brivitro.Api.Services.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Api.Extensions.ServiceCollection
{
    public static class UserServiceCollectionExtensions
    {
        public static void AddUserServices(
            this IServiceCollection services)
        {
            services.AddScoped<IUsersSessionsService, UsersSessionsService>();
            services.AddScoped<IUserAuthorizer, UserAuthorizer>();
            services.AddScoped<ILicenseService, LicenseService>();
        }

        /// <summary>
        /// Swaps in the demo session and demo license implementations and keeps the same
        /// UserAuthorizer. It also adds ISessionTracker, which the regular set never registers.
        /// </summary>
        public static void AddDemoUserServices(
            this IServiceCollection services)
        {
            services.AddScoped<IUsersSessionsService, DemoUsersSessionsService>();
            services.AddScoped<IUserAuthorizer, UserAuthorizer>();
            services.AddScoped<ISessionTracker, SessionTracker>();
            services.AddScoped<ILicenseService, DemoLicenseService>();
        }
    }
}
