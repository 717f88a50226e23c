/*
 * Chooses the profiling value DTO for a column from its profiling type code and fills it with the
 * matching stored statistics.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Profiling.DTO;
using Brivitro.Repository.Services.Features.Profiling.Interfaces;

namespace Brivitro.Repository.Services.Features.Profiling.Tools
{
    public static class ValueMapper
    {
        public static IValueDTO Map(Columns column)
        {
            var profilingType = column.ProfilingDataType;
            // Numeric statistics are rounded to two decimals, while TIME bounds pass through
            // unrounded, and the fourth numeric argument is always null. BOOL gets an empty DTO
            // without the unique-value count, and null or unlisted codes fall through to
            // UnknownValueDTO.
            return profilingType switch
            {
                "STRING" or "STRING_C" => new StringValueDTO(column.ValueMinString, column.ValueMaxString,
                    column.ValuesUniqueValues),
                "INT" or "FLOAT" or "REAL" => new NumericValueDTO(Round.RoundDouble(column.ValueMin, 2),
                    Round.RoundDouble(column.ValueMax, 2), Round.RoundDouble(column.ValueAvg, 2),
                    null, Round.RoundDouble(column.ValueStddev, 2),
                    Round.RoundDouble(column.ValueVar, 2), column.ValuesUniqueValues),
                "DATETIME" or "DATE" => new DateTimeValueDTO(column.ValueMinDate, column.ValueMaxDate,
                    column.ValuesUniqueValues),
                "TIME" => new TimeValueDTO(column.ValueMin, column.ValueMax, column.ValuesUniqueValues),
                "BOOL" => new BoolValueDTO(),
                _ => new UnknownValueDTO(column.ValuesUniqueValues)
            };
        }
    }
}
