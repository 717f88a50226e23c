/*
 * Registers the shared asset-model names on TableWithoutPKModel through ConfigureAssetModel, so it
 * filters like the other asset models but has no "subType" mapping.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;
using Sieve.Services;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations.QueryMappings;

public class SieveConfigurationForTableWithoutPKModel : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        SieveConfigurationForBaseAssetModel.ConfigureAssetModel<TableWithoutPKModel>(mapper);
    }
}
