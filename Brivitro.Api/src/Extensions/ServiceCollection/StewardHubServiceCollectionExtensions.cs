/*
 * Registers the two StewardHub menu services, one for the menu tree and one for workflow menu
 * nodes, as scoped. Each request therefore gets its own instance of each.
 */
using Brivitro.Repository.Services.Features.Menus.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.AI.Services;
using Brivitro.Repository.Services.SqlServer.Features.Menus.StewardHub;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Api.Extensions.ServiceCollection
{
    public static class StewardHubServiceCollectionExtensions
    {
        public static void AddStewardHub(
            this IServiceCollection services)
        {
            services.AddScoped<IStewardHubMenuTreeService, StewardHubMenuTreeService>();
            services.AddScoped<IStewardHubWorkflowMenuNodeService, StewardHubWorkflowMenuNodeService>();
        }
    }
}
