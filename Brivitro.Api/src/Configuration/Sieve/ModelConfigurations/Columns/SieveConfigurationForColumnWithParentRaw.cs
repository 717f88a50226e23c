/*
 * Exposes selected ColumnWithParentRaw properties to Sieve under client-facing names, so
 * query-string filters and sorts such as filters=name@=x or sorts=dataType are applied to these
 * properties. Configure only registers the mappings, and Sieve uses them whenever it processes a
 * request over this type.
 */
using Brivitro.Persistence.Features.Columns.Models;
using Sieve.Services;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations.Columns
{
    public class SieveConfigurationForColumnWithParentRaw : ISieveConfiguration
    {
        public void Configure(SievePropertyMapper mapper)
        {
            // The id, data source, parent type and status mappings are filter-only, so these names
            // cannot be used in a sorts parameter. The names, display names, key flag and data
            // type allow both filtering and sorting.
            mapper.Property<ColumnWithParentRaw>(column => column.ColumnId)
                .CanFilter().HasName("columnId");
            mapper.Property<ColumnWithParentRaw>(column => column.ParentId)
                .CanFilter().HasName("parentId");
            mapper.Property<ColumnWithParentRaw>(column => column.ColumnName)
                .CanFilter().CanSort().HasName("name");
            // Clients filter and sort on "columnDisplayName", which is served by the
            // ColumnDisplayNameFilter property; "parentDisplayName" is mapped the same way.
            mapper.Property<ColumnWithParentRaw>(column => column.ColumnDisplayNameFilter)
                .CanFilter().CanSort().HasName("columnDisplayName");
            mapper.Property<ColumnWithParentRaw>(column => column.ColumnIsPrimaryKey)
                .CanFilter().CanSort().HasName("isPrimaryKey");
            mapper.Property<ColumnWithParentRaw>(column => column.ColumnDataType)
                .CanFilter().CanSort().HasName("dataType");
            mapper.Property<ColumnWithParentRaw>(column => column.ParentName)
                .CanFilter().CanSort().HasName("parentName");
            mapper.Property<ColumnWithParentRaw>(column => column.ParentDisplayNameFilter)
                .CanFilter().CanSort().HasName("parentDisplayName");
            mapper.Property<ColumnWithParentRaw>(column => column.DataSourceId)
                .CanFilter().HasName("dataSourceId");
            mapper.Property<ColumnWithParentRaw>(column => column.ParentType)
                .CanFilter().HasName("parentType");
            mapper.Property<ColumnWithParentRaw>(column => column.ColumnStatus)
                .CanFilter().HasName("columnStatus");
        }
    }
}
