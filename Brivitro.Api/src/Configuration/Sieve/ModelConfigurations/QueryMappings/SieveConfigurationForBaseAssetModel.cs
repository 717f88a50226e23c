/*
 * Holds the asset-model mappings that several configurations share. ConfigureAssetModel registers
 * six common names on any BaseAssetModel subtype. Configure applies them to BaseAssetModel itself
 * and adds a sortable "subType" to that type alone.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Sieve.Services;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations.QueryMappings;

public class SieveConfigurationForBaseAssetModel : ISieveConfiguration
{
    /// <summary>
    /// This is generic so that each caller registers the names on its own concrete type. Sieve
    /// looks mappings up by the entity type passed to Property, so mappings on BaseAssetModel alone
    /// would not cover derived models.
    /// </summary>
    public static void ConfigureAssetModel<T>(SievePropertyMapper mapper)
        where T : BaseAssetModel
    {
        mapper.Property<T>(model => model.Name)
            .CanFilter().CanSort().HasName("name");

        mapper.Property<T>(model => model.DisplayNameFilter)
            .CanFilter().CanSort().HasName("objectName");

        mapper.Property<T>(model => model.DataSourceId)
            .CanFilter().HasName("dataSourceId");

        mapper.Property<T>(model => model.Type)
            .CanFilter().HasName("objectType");

        mapper.Property<T>(model => model.ParentId)
            .CanFilter().HasName("parentId");

        mapper.Property<T>(model => model.Status)
            .CanFilter().HasName("status");
    }

    public void Configure(SievePropertyMapper mapper)
    {
        ConfigureAssetModel<BaseAssetModel>(mapper);

        mapper.Property<BaseAssetModel>(model => model.SubType)
            .CanSort().CanFilter().HasName("subType");
    }
}
