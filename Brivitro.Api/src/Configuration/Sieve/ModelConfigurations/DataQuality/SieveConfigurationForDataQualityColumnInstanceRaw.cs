/*
 * Maps DataQualityColumnInstanceRaw properties to Sieve names for filtering and sorting
 * column-level rule instances. Several public names differ from the property names: SeverityIndex
 * is "severity", TableDisplayNameFilter is "parent", DatabaseTitle is "source" and StartDate is
 * "runCreationDate". Clients must use the names given here.
 */
using Brivitro.Persistence.Features.DataQuality.Instances.Models;
using Sieve.Services;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations.DataQuality;

public class SieveConfigurationForDataQualityColumnInstanceRaw : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        mapper.Property<DataQualityColumnInstanceRaw>(p => p.ColumnId)
            .CanFilter().HasName("columnId");
        mapper.Property<DataQualityColumnInstanceRaw>(p => p.TableId)
            .CanFilter().HasName("tableId");
        mapper.Property<DataQualityColumnInstanceRaw>(p => p.DatabaseId)
            .CanFilter().HasName("databaseId");
        // "instanceId" is registered twice, once for each capability. Filters read
        // RuleInstanceIdFilter, while sorts read RuleInstanceId, so the same client name reaches a
        // different property depending on whether it appears in filters or sorts.
        mapper.Property<DataQualityColumnInstanceRaw>(p => p.RuleInstanceIdFilter)
            .CanFilter().HasName("instanceId");
        mapper.Property<DataQualityColumnInstanceRaw>(p => p.RuleInstanceId)
            .CanSort().HasName("instanceId");
        mapper.Property<DataQualityColumnInstanceRaw>(p => p.RuleName)
            .CanFilter().CanSort().HasName("ruleName");
        // Both sorting and filtering by "severity" operate on SeverityIndex.
        mapper.Property<DataQualityColumnInstanceRaw>(p => p.SeverityIndex)
            .CanSort().CanFilter().HasName("severity");
        mapper.Property<DataQualityColumnInstanceRaw>(p => p.Status)
            .CanFilter().CanSort().HasName("status");
        mapper.Property<DataQualityColumnInstanceRaw>(p => p.ColumnDisplayNameFilter)
            .CanSort().CanFilter().HasName("column");
        mapper.Property<DataQualityColumnInstanceRaw>(p => p.TableDisplayNameFilter)
            .CanSort().CanFilter().HasName("parent");
        mapper.Property<DataQualityColumnInstanceRaw>(p => p.DatabaseTitle)
            .CanSort().CanFilter().HasName("source");
        mapper.Property<DataQualityColumnInstanceRaw>(p => p.StartDate)
            .CanSort().CanFilter().HasName("runCreationDate");
        // "description" and "dimension" are filter-only, so a sorts entry naming either one has no
        // sortable mapping.
        mapper.Property<DataQualityColumnInstanceRaw>(p => p.Description)
            .CanFilter().HasName("description");
        mapper.Property<DataQualityColumnInstanceRaw>(p => p.RuleDimension)
            .CanFilter().HasName("dimension");
    }
}
