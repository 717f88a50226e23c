/*
 * Reports whether the host runs under the environment named exactly SAAS, using a case-sensitive
 * string comparison.
 */
using Microsoft.Extensions.Hosting;

namespace Brivitro.Api.Extensions
{
    public static class HostEnvironmentExtensions
    {
        public static bool IsSAAS(this IHostEnvironment hostEnvironment) => hostEnvironment.EnvironmentName == "SAAS";
    }
}
