/*
 * Demo startup variant. It overrides three StartupBase hooks so that email settings come from the
 * database, user session services use the demo set, and OAuth2 uses the demo configuration. All
 * other setup is inherited.
 */
using Brivitro.Api.Extensions.ServiceCollection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Api
{
    public class StartupDemo : StartupBase
    {
        public StartupDemo(IConfiguration configuration) : base(configuration)
        {
        }

        protected override void AddEmailSettings(IServiceCollection services) => services.AddDatabaseEmailSettings();

        protected override void AddUserSessionServicesConfiguration(IServiceCollection services)
            =>  services.AddDemoUserServices();

        protected override void AddOAuth2Configuration(IServiceCollection services)
            => services.ConfigureDemoOAuth2();
    }
}
