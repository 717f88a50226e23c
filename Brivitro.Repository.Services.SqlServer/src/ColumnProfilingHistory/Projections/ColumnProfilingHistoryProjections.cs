/*
 * Maps one column's profiling history rows to response models. The simple view holds the value
 * counts. The detailed view adds the row count, boundary values, rounded statistics and a
 * distribution built from the same counts. Both mark the stored ProfilingDate as Utc without
 * shifting its value.
 */
using System.Linq.Expressions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.ColumnProfilingHistory.DTO.Models;
using Brivitro.Repository.Services.Features.Profiling.Services;
using Brivitro.Repository.Services.Features.Profiling.Tools;

namespace Brivitro.Repository.Services.SqlServer.Features.ColumnProfilingHistory.Projections;

/// <summary>
/// Holds only static properties, each of which returns a new mapping on every access.
/// </summary>
public sealed class ColumnProfilingHistoryProjections
{
    /// <summary>
    /// This is an expression tree rather than a delegate, so it can go into an IQueryable Select.
    /// Entity Framework can then translate it to SQL and read only the mapped columns of
    /// ColumnsProfilingHistory.
    /// </summary>
    public static Expression<Func<ColumnsProfilingHistory, SimpleColumnProfilingHistoryResponse>>
        GetSimpleColumnProfilingHistoryResponse =>
            columnsProfilingHistory => new SimpleColumnProfilingHistoryResponse
            {
                Id = columnsProfilingHistory.HistoryId,
                ProfilingDate =
                    DateTime.SpecifyKind(columnsProfilingHistory.ProfilingDate, DateTimeKind.Utc),
                UniqueValues = columnsProfilingHistory.ValuesUniqueValues,
                DistinctRowCount = columnsProfilingHistory.ValuesDistinctRowCount,
                NonDistinctRowCount = columnsProfilingHistory.ValuesNondistinctRowCount,
                EmptyRowCount = columnsProfilingHistory.ValuesEmptyRowCount,
                NullRowCount = columnsProfilingHistory.ValuesNullRowCount
            };

    /// <summary>
    /// A plain delegate rather than an expression, so it runs in memory over rows already loaded,
    /// where it can call BoundaryValuesBuilder, DistributionBuilder and Round.RoundDouble. Average,
    /// standard deviation and variance are passed with 2 as the digit count. The boundary values
    /// carry the profiling data type along with the string, date and numeric extremes.
    /// </summary>
    public static Func<ColumnsProfilingHistory, DetailedColumnProfilingHistoryResponse>
        GetDetailedColumnProfilingHistoryResponse => columnsProfilingHistory =>
        new DetailedColumnProfilingHistoryResponse
        {
            Id = columnsProfilingHistory.HistoryId,
            ProfilingDate =
                DateTime.SpecifyKind(columnsProfilingHistory.ProfilingDate, DateTimeKind.Utc),
            UniqueValues = columnsProfilingHistory.ValuesUniqueValues,
            DistinctRowCount = columnsProfilingHistory.ValuesDistinctRowCount,
            NonDistinctRowCount = columnsProfilingHistory.ValuesNondistinctRowCount,
            EmptyRowCount = columnsProfilingHistory.ValuesEmptyRowCount,
            NullRowCount = columnsProfilingHistory.ValuesNullRowCount,
            RowCount = columnsProfilingHistory.RowCount,
            BoundaryValues = new BoundaryValuesBuilder()
                .Build(new BoundaryValues
                {
                    ProfilingDataType = columnsProfilingHistory.ProfilingDataType,
                    LongestString = columnsProfilingHistory.ValueMaxString,
                    ShortestString = columnsProfilingHistory.ValueMinString,
                    NewestDate = columnsProfilingHistory.ValueMaxDate,
                    OldestDate = columnsProfilingHistory.ValueMinDate,
                    NumericMax = columnsProfilingHistory.ValueMax,
                    NumericMin = columnsProfilingHistory.ValueMin
                }),
            Average = Round.RoundDouble(columnsProfilingHistory.ValueAvg, 2),
            StandardDeviation = Round.RoundDouble(columnsProfilingHistory.ValueStddev, 2),
            Variance = Round.RoundDouble(columnsProfilingHistory.ValueVar, 2),
            Distribution = new DistributionBuilder()
                .Build(new DistributionValues
                {
                    RowCount = columnsProfilingHistory.RowCount,
                    ValuesNullRowCount = columnsProfilingHistory.ValuesNullRowCount,
                    ValuesEmptyRowCount = columnsProfilingHistory.ValuesEmptyRowCount,
                    ValuesDistinctRowCount = columnsProfilingHistory.ValuesDistinctRowCount,
                    ValuesNonDistinctRowCount = columnsProfilingHistory.ValuesNondistinctRowCount
                })
        };
}
