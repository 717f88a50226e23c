/*
 * Builds the filter and sort mapping for BaseAssetModelWithDescription by first applying the
 * shared asset mappings and then adding Description.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Sieve.Services;
using System.Diagnostics.CodeAnalysis;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations.QueryMappings;

[ExcludeFromCodeCoverage]
public class SieveConfigurationForAssetWithDescriptionModel : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        SieveConfigurationForBaseAssetModel.ConfigureAssetModel<BaseAssetModelWithDescription>(mapper);
        // Added after the shared asset mappings, and open to both filtering and sorting.
        mapper.Property<BaseAssetModelWithDescription>(model => model.Description)
            .CanFilter()
            .CanSort()
            .HasName("description");
    }
}
