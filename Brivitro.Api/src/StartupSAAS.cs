/*
 * SaaS startup variant. It overrides the same three StartupBase hooks as the demo startup, taking
 * email settings from files and registering the standard user services and OAuth2 configuration.
 * All other setup is inherited.
 */
using Brivitro.Api.Extensions.ServiceCollection;
using Microsoft.AspNetCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Api
{
    public class StartupSAAS : StartupBase
    {
        public StartupSAAS(IConfiguration configuration) : base(configuration)
        {
        }

        protected override void AddEmailSettings(IServiceCollection services) => services.AddFileEmailSettings();
        
        protected override void AddUserSessionServicesConfiguration(IServiceCollection services) => services.AddUserServices();

        protected override void AddOAuth2Configuration(IServiceCollection services) => services.ConfigureOAuth2();
    }
}
