/*
 * Lets Sieve filter BaseAssetQueryModel by Description under the query name "description"; no
 * sorting is enabled for it.
 */
using Sieve.Services;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations
{
    public class SieveConfigurationForBaseAssetQueryModel : ISieveConfiguration
    {
        public void Configure(SievePropertyMapper mapper)
        {
            mapper.Property<BaseAssetQueryModel>(linkedAssetQueryModels => linkedAssetQueryModels.Description).CanFilter().HasName("description");
        }
    }
}
