/*
 * Maps ColumnForTermSuggestionModel properties for Sieve. Display names, data type and description
 * can be both filtered and sorted, and the object display name is exposed as "reportDisplayName".
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;
using Sieve.Services;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations.QueryMappings;

public class SieveConfigurationForColumnForTermSuggestionModel : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        mapper.Property<ColumnForTermSuggestionModel>(model => model.ColumnDisplayNameFilter)
            .CanSort().CanFilter().HasName("columnDisplayName");
        mapper.Property<ColumnForTermSuggestionModel>(model => model.ObjectDisplayNameFilter)
            .CanSort().CanFilter().HasName("reportDisplayName");
        mapper.Property<ColumnForTermSuggestionModel>(model => model.ColumnDataType)
            .CanSort().CanFilter().HasName("columnDataType");
        mapper.Property<ColumnForTermSuggestionModel>(model => model.ColumnDescription)
            .CanSort().CanFilter().HasName("columnDescription");
        // dataSourceId can only narrow results; it has no sortable mapping.
        mapper.Property<ColumnForTermSuggestionModel>(model => model.DataSourceId)
            .CanFilter().HasName("dataSourceId");
    }
}
