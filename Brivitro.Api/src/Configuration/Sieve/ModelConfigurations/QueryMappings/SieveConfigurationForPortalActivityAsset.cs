/*
 * Gives PortalActivityAsset the six shared asset names through
 * SieveConfigurationForBaseAssetModel.ConfigureAssetModel, without the "subType" mapping that only
 * BaseAssetModel receives.
 */
using Brivitro.Persistence.Features.PortalActivity.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Sieve.Services;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations.QueryMappings;

public class SieveConfigurationForPortalActivityAsset : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        SieveConfigurationForBaseAssetModel.ConfigureAssetModel<PortalActivityAsset>(mapper);
    }
}
