/*
 * Fills three StartupBase hooks with concrete registrations, handing email settings, user services
 * and OAuth2 configuration each to its own service-collection extension.
 */
using Brivitro.Api.Extensions.ServiceCollection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Api
{
    public class Startup : StartupBase
    {
        public Startup(IConfiguration configuration) : base(configuration)
        {

        }

        protected override void AddEmailSettings(IServiceCollection services)
        {
            services.AddDatabaseEmailSettings();
        }

        protected override void AddUserSessionServicesConfiguration(IServiceCollection services)
        {
            services.AddUserServices();
        }

        protected override void AddOAuth2Configuration(IServiceCollection services)
        {
            services.ConfigureOAuth2();
        }
    }
}
