/*
 * Turns a column's stored values into the rows of a values list. In mode "S", BuildValues returns
 * a flat list of distinct values with no headers. In every other mode it chains four steps that
 * append, in order, a header holding the listed values, a bottom header for the values not listed,
 * a null-rows header and a summary row. The steps share state through fields, so the chain order
 * matters.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Tools;
using Brivitro.Repository.Services.Features.Profiling.DTO;

namespace Brivitro.Repository.Services.Features.Profiling.Builders;

/// <summary>
/// Not meant for concurrent calls, because every BuildValues call resets the shared fields.
/// </summary>
public class ValuesDTOBuilder
{
    /// <summary>
    /// this field contains final results, we can use it because we have only one thread
    /// </summary>
    private IList<ValueDTO> results;

    /// <summary>
    /// Set by GetValuesData and read by GetBottomValues, so GetValuesData must run first.
    /// </summary>
    private ValueDTO valueHeader;
    private ValueDTO bottomHeader;
    private ValueDTO nullHeader;
    private ValueDTO summaryHeader;
    public IEnumerable<ValueDTO> BuildValues(Columns column, IEnumerable<ColumnValues> values)
    {
        // The list is replaced on each call, so rows from an earlier call never leak into this
        // one.
        results = new List<ValueDTO>();
        if (values == null || values.Count() == 0)
        {
            return results;
        }

        if (column.ValuesListMode == "S")
            return GetValues(values);

        GetValuesData(column, values).
            GetBottomValues(column, values.Count()).
            GetNullValues(column).
            GetSummary(column);

        return results;
    }

    private ValuesDTOBuilder GetSummary(Columns columns)
    {
        int percentageAllValues = 100;
        
        summaryHeader = new ValueDTO
        {
            IsHeaderRow = true,
            IsSummaryHeaderRow = true,
            Value = $"Total ({columns.ValuesUniqueValues + (((columns.ValuesNullRowCount ?? 0) > 0) ? 1 : 0)} values)",
            Percentage = percentageAllValues,
            RowCount = columns.RowCount,
            Id = "SUMMARY_ROW"
        };
        
        results.Add(summaryHeader);
        return this;
    }

    private ValuesDTOBuilder GetNullValues(Columns column)
    {
        // Skipped when the null count is missing, zero or negative.
        if (column.ValuesNullRowCount == null || column.ValuesNullRowCount <= 0)
            return this;
        
        var rowPercentage = PercentageCalculator.Count(column.ValuesNullRowCount, column.RowCount);
        
        nullHeader = new ValueDTO
        {
            IsHeaderRow = true,
            Percentage = rowPercentage,
            RowCount = column.ValuesNullRowCount,
            Value = "Null rows"
        };
        
        results.Add(nullHeader);
        return this;
    }

    private ValuesDTOBuilder GetBottomValues(Columns column, int columnValuesCount)
    {
        // In mode "T", when every unique value is already listed, no bottom row is added.
        if ((column.ValuesListMode?.Equals("T") ?? false) && column.ValuesUniqueValues == columnValuesCount)
            return this;
        // Counts the rows that are neither listed nor null. For example, 1000 rows with 700 listed
        // and 50 null gives 250.
        var rowCount = (column.RowCount - valueHeader.RowCount) - (column.ValuesNullRowCount ?? 0);
        var rowPercentage = PercentageCalculator.Count(rowCount, column.RowCount);

        bottomHeader = new ValueDTO
        {
            Percentage = rowPercentage,
            RowCount = rowCount,
            IsHeaderRow = true,
            IsBottomHeaderRow = true,
            Value = ColumnValuesLabelProvider.GetBottomLabel(column.ValuesListMode,
                column.ValuesUniqueValues.GetValueOrDefault() - valueHeader.Values.Count())
        };

        results.Add(bottomHeader);
        return this;
    }

    private ValuesDTOBuilder GetValuesData(Columns column, IEnumerable<ColumnValues> values)
    {
        // Lazy projection: the Sum and Count calls below, and any later reader of Values,
        // enumerate it again. Null or empty values show as "(Empty)".
        var valuesResult = values.Select(x =>
            new ValueDTO
            {
                IsHeaderRow = false,
                Percentage = PercentageCalculator.Count(x.RowCount, column.RowCount),
                RowCount = x.RowCount,
                Value = string.IsNullOrEmpty(x.Value) ? "(Empty)" : x.Value
            });
        
        valueHeader = new ValueDTO
        {
            IsHeaderRow = true,
            Values = valuesResult,
            Percentage = PercentageCalculator.Count(valuesResult.Sum(x => x.RowCount), column.RowCount),
            RowCount = values.Sum(x => x.RowCount),
            Value = ColumnValuesLabelProvider.GetHeaderLabel(column.ValuesListMode, valuesResult.Count(), column.ValuesUniqueValues.GetValueOrDefault())
        };
        
        results.Add(valueHeader);
        return this;
    }

    private IEnumerable<ValueDTO> GetValues(IEnumerable<ColumnValues> values)
    {
        if (values == null)
        {
            return Array.Empty<ValueDTO>();
        }

        // Keeps the first row for each distinct Value and sets no counts or percentages.
        return values.DistinctBy(x => x.Value).Select(x => new ValueDTO
        {
            Value = x.Value
        });
    }
}
