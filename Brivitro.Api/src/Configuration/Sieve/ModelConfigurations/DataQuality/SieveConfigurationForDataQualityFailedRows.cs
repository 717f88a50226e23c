/*
 * Lets clients filter DqFailedRows by row id, row values and first and last seen times, and sort
 * by all of these except the values, using the names given here.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Sieve.Services;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations.DataQuality;

public class SieveConfigurationForDataQualityFailedRows : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        mapper.Property<DqFailedRows>(dataQualityFailedRows => dataQualityFailedRows.RowId)
            .CanFilter().CanSort().HasName("rowId");
        // Row values can only be filtered; "values" has no sortable mapping.
        mapper.Property<DqFailedRows>(dataQualityFailedRows => dataQualityFailedRows.RowValues)
            .CanFilter().HasName("values");
        mapper.Property<DqFailedRows>(dataQualityFailedRows => dataQualityFailedRows.FirstSeen)
            .CanFilter().CanSort().HasName("firstSeen");
        mapper.Property<DqFailedRows>(dataQualityFailedRows => dataQualityFailedRows.LastSeen)
            .CanFilter().CanSort().HasName("lastSeen");
    }
}
