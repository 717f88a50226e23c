/*
 * Builds the row distribution data for a profiled column as four buckets: distinct, non-distinct,
 * empty and NULL rows. Each bucket holds its count, its share of RowCount, a label and a colour.
 * Build keys the buckets in a dictionary, sums their counts, and decides whether a chart can be
 * shown and whether NULL or empty rows exist. GetLabel then supplies a one-line summary. Every
 * input count is nullable, so each derived value has to cope with missing counts.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.Services.Features.Profiling.DTO;

namespace Brivitro.Repository.Services.Features.Profiling.Services;

public sealed class DistributionValues
{
  public long? RowCount { get; init; }
  public long? ValuesDistinctRowCount { get; init; }
  public long? ValuesNonDistinctRowCount { get; init; }
  public long? ValuesUniqueRowCount { get; init; }
  public long? ValuesEmptyRowCount { get; init; }
  public long? ValuesNullRowCount { get; init; }
}

public class DistributionBuilder
{
  /// <summary>
  /// These keys name the four buckets, and Build reads the NULL and empty buckets back by these
  /// same keys.
  /// </summary>
  private const string DISTINCT_KEY = "distinct";
  private const string NON_DISTINCT_KEY = "non_distinct";
  private const string EMPTY_KEY = "empty";
  private const string NULL_KEY = "null";

  public DistributionDTO Build(DistributionValues distributionValues)
  {
    // Each bucket's percentage measures its count against RowCount, not against the sum of the
    // bucket counts.
    var distribution = new Dictionary<string, DistributionItemDTO>
    {
      { DISTINCT_KEY, new DistributionItemDTO
        {
          Count = distributionValues.ValuesDistinctRowCount,
          Total = distributionValues.RowCount,
          Percentage =
            PercentageCalculator.Count(distributionValues.ValuesDistinctRowCount, distributionValues.RowCount),
          Label = "Distinct values rows",
          ColorCode = "#d68429"
        } },
      { NON_DISTINCT_KEY, new DistributionItemDTO
        {
          Count = distributionValues.ValuesNonDistinctRowCount,
          Total = distributionValues.RowCount,
          Percentage = PercentageCalculator.Count(distributionValues.ValuesNonDistinctRowCount,
            distributionValues.RowCount),
          Label = "Non distinct values rows",
          ColorCode = "#4472c4"
        } },
      { EMPTY_KEY, new DistributionItemDTO
        {
          Count = distributionValues.ValuesEmptyRowCount,
          Total = distributionValues.RowCount,
          Percentage =
            PercentageCalculator.Count(distributionValues.ValuesEmptyRowCount, distributionValues.RowCount),
          Label = "Empty rows",
          ColorCode = "#a4a4a4"
        } },
      { NULL_KEY, new DistributionItemDTO
        {
          Count = distributionValues.ValuesNullRowCount,
          Total = distributionValues.RowCount,
          Percentage =
            PercentageCalculator.Count(distributionValues.ValuesNullRowCount, distributionValues.RowCount),
          Label = "NULL rows",
          ColorCode = "#e2e2e2"
        } },
    };
    // Sum skips null counts and returns 0 when all of them are null, so this total can differ from
    // RowCount.
    var total = distribution.Values.Sum(x => x.Count);
    // A chart needs at least one computed percentage and a positive count sum, so a column whose
    // counts are all null or zero shows no chart.
    bool displayChart = distribution.Any(x => x.Value.Percentage is not null) && total > 0;
    // If either percentage is null, the lifted sum is null and the comparison is false, so missing
    // data reads as having no NULL or empty rows.
    var hasNullOrEmptyValues = distribution[NULL_KEY].Percentage + distribution[EMPTY_KEY].Percentage > 0;
    return new DistributionDTO
    {
      Rows = distribution,
      Total = total,
      HasNullOrEmptyValues = hasNullOrEmptyValues,
      Label = GetLabel(distributionValues),
      DisplayChart = displayChart
    };
  }

  /// <summary>
  /// Returns the first summary that matches, so the order of the checks sets precedence; when
  /// nothing matches, the result is an empty string.
  /// </summary>
  private string GetLabel(DistributionValues data)
  {
    // Lifted equality is used here, so two null counts also compare equal. Example: RowCount 10
    // with distinct 10 and NULL 0 returns "100% UNIQUE", even though the non-empty check below
    // would also match.
    if (data.ValuesDistinctRowCount == data.RowCount)
    {
      return "100% UNIQUE";
    }
    if (data.ValuesNullRowCount == data.RowCount)
    {
      return "100% NULL";
    }
    // Missing counts count as zero from here on. Example: NULL 4 plus empty 6 against RowCount 10
    // gives "NULL OR EMPTY".
    if ((data.ValuesNullRowCount ?? 0) + (data.ValuesEmptyRowCount ?? 0) == data.RowCount)
    {
      return "NULL OR EMPTY";
    }
    // This check runs only after the earlier ones fail. Example: distinct 3 plus non-distinct 7
    // against 10 rows gives "100% NON EMPTY".
    if ((data.ValuesDistinctRowCount ?? 0) + (data.ValuesNonDistinctRowCount ?? 0) == data.RowCount)
    {
      return "100% NON EMPTY";
    }
    // Empty rows are counted here as well, so the column holds no NULL rows.
    if (((data.ValuesDistinctRowCount ?? 0) + (data.ValuesNonDistinctRowCount ?? 0) + (data.ValuesEmptyRowCount ?? 0)) == data.RowCount)
    {
      return "100% NON NULL";
    }
    return string.Empty;
  }
}
