/*
 * Lets Sieve filter Dashboards by Guid under the query name "guid"; no sorting is enabled for it.
 */
using Sieve.Services;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations
{
    public class SieveConfigurationForDashboards : ISieveConfiguration
    {
        public void Configure(SievePropertyMapper mapper)
        {
            mapper.Property<Dashboards>(dashboard => dashboard.Guid).CanFilter().HasName("guid");
        }
    }
}
