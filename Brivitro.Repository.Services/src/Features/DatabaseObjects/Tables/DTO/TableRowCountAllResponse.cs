/*
 * A record of a table's total and filtered row counts, with matching percentages, taken at one
 * timestamp; every member is nullable.
 */
using Brivitro.CommonModels.Attributes;
using System;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Tables.DTO
{
    public record TableRowCountAllResponse(
        [property: DateTimeUtc] DateTime? DateTime,
        long? RowCount,
        long? RowCountFiltered,
        double? PercentageRowCount,
        double? PercentageRowCountFiltered
    );
}
