/*
 * Maps three AssetWithBadgeModel properties for filtering only, so none of them can be used to
 * sort.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Sieve.Services;
using System.Diagnostics.CodeAnalysis;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations.QueryMappings;

[ExcludeFromCodeCoverage]
public class SieveConfigurationForAssetWithBadgeModel : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        // The client key objectName differs from the property name, so requests filter this
        // property as objectName.
        mapper.Property<AssetWithBadgeModel>(model => model.DisplayNameFilter)
             .CanFilter()
             .HasName("objectName");

        mapper.Property<AssetWithBadgeModel>(model => model.BadgeId)
            .CanFilter()
            .HasName("badgeId");

        mapper.Property<AssetWithBadgeModel>(model => model.BadgeComment)
            .CanFilter()
            .HasName("badgeComment");
    }
}
