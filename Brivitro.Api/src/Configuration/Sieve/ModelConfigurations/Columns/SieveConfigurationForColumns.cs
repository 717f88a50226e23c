/*
 * Registers Sieve filter and sort names for the Columns entity, then adds the mappings from
 * SieveConfigurationForFields for the same type, so both sets are available to one request. Ids
 * and text fields are filter-only, while position, data type and status can also be sorted.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Sieve.Services;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations.Columns;

public class SieveConfigurationForColumns : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        // The entity type is fully qualified because, inside this namespace, a bare Columns would
        // resolve to the enclosing namespace named Columns rather than to the entity.
        mapper.Property<Repository.EntityFrameworkModel.Models.Columns>(column => column.ColumnId)
            .CanFilter().HasName("columnId");
        mapper.Property<Repository.EntityFrameworkModel.Models.Columns>(column => column.ReportId)
            .CanFilter().HasName("reportId");
        mapper.Property<Repository.EntityFrameworkModel.Models.Columns>(column => column.TableId)
            .CanFilter().HasName("tableId");
        mapper.Property<Repository.EntityFrameworkModel.Models.Columns>(p => p.Title)
            .CanFilter().HasName("title");
        mapper.Property<Repository.EntityFrameworkModel.Models.Columns>(p => p.Name)
            .CanFilter().HasName("name");
        mapper.Property<Repository.EntityFrameworkModel.Models.Columns>(p => p.Description)
            .CanFilter().HasName("description");
        mapper.Property<Repository.EntityFrameworkModel.Models.Columns>(p => p.DescriptionSource)
            .CanFilter().HasName("descriptionSource");
        mapper.Property<Repository.EntityFrameworkModel.Models.Columns>(p => p.OrdinalPosition)
            .CanFilter().CanSort().HasName("ordinalPosition");
        mapper.Property<Repository.EntityFrameworkModel.Models.Columns>(p => p.Datatype)
            .CanFilter().CanSort().HasName("dataType");
        // The public name contains a dot, so clients must send the literal "status.displayName" to
        // filter or sort on Status.
        mapper.Property<Repository.EntityFrameworkModel.Models.Columns>(p => p.Status)
            .CanFilter().CanSort().HasName("status.displayName");
        SieveConfigurationForFields.Configure<Repository.EntityFrameworkModel.Models.Columns>(mapper);
    }
}
