/*
 * Tells Sieve which AssetInStatusQueryModel properties a request may filter or sort on, and the
 * keys it uses for them. Three properties are mapped here, and a shared helper adds more mappings
 * to the same mapper.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;
using Sieve.Services;
using System.Diagnostics.CodeAnalysis;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations.QueryMappings;

[ExcludeFromCodeCoverage]
public class SieveConfigurationForAssetInStatus : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        mapper.Property<AssetInStatusQueryModel>(model => model.DisplayName)
             .CanSort()
             .CanFilter()
             .HasName("displayName");

        // Filter only, so a sort on descriptionPlain gets no mapping from this line.
        mapper.Property<AssetInStatusQueryModel>(model => model.DescriptionPlain)
             .CanFilter()
             .HasName("descriptionPlain");

        mapper.Property<AssetInStatusQueryModel>(model => model.LastStatusModificationDate)
             .CanSort()
             .CanFilter()
             .HasName("lastStatusModificationDate");

        SieveConfigurationForFields.Configure<AssetInStatusQueryModel>(mapper);
    }
}
