/*
 * Maps PKSuggestionModel for Sieve. The table display name and data type can be filtered and
 * sorted, while column, dataSourceId and objectType are filter-only.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;
using Sieve.Services;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations.QueryMappings;

public class SieveConfigurationForPKSuggestionModel : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        // "column" filters on ColumnName and "table" on ObjectDisplayNameFilter, so clients use
        // these short names.
        mapper.Property<PKSuggestionModel>(model => model.ColumnName)
            .CanFilter().HasName("column");
        mapper.Property<PKSuggestionModel>(model => model.ObjectDisplayNameFilter)
            .CanFilter().CanSort().HasName("table");
        mapper.Property<PKSuggestionModel>(model => model.ColumnDataType)
            .CanFilter().CanSort().HasName("dataType");
        mapper.Property<PKSuggestionModel>(model => model.DataSourceId)
            .CanFilter().HasName("dataSourceId");
        mapper.Property<PKSuggestionModel>(model => model.ObjectType)
            .CanFilter().HasName("objectType");
    }
}
