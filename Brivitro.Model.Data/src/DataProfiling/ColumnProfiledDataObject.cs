/*
 * Holds a column's metadata and profiling statistics, filled from one reader row by Initialize,
 * together with custom fields loaded by the base class. After loading, Initialize normalizes the
 * values-list mode and computes a short sparkline label from the row counts, so both steps depend
 * on the fields being read first. Statistics fall into two groups: value stats (min, max, average,
 * string lengths, values list) and distribution counts (null, empty, distinct, non-distinct). Each
 * group can be tested for presence or cleared on its own. NullAllProfilingData clears both groups
 * and the header fields. SetTextForSparkLine is public and must be called again if counts change
 * after loading.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.DataProfiling
{
    public class ColumnProfiledDataObject : CustomFieldsData, IInitializable, IColumnBaseForSampleData
    {
        /// <summary>
        /// Starts as true; nothing in this class changes it.
        /// </summary>
        public bool ShowColumnWhenLoadingSampleDataFromCache { get; set; } = true;

        public ColumnProfiledDataObject()
        {
        }

        /// <summary>
        /// Fills the object straight away, including the mode normalization and the sparkline text.
        /// </summary>
        public ColumnProfiledDataObject(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// With no title, this falls back to Name, or to "" when Name is null. Otherwise both
        /// appear, so Name "cust_id" with Title "Customer" gives "cust_id (Customer)".
        /// </summary>
        public string DisplayName { get => string.IsNullOrEmpty(Title) ? Name ?? string.Empty : Name + " (" + Title + ")"; }
        public string TextForSparkLine { get; set; }
        public int ColumnId { get; set; }
        public int TableId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Path { get; set; }
        public string Description { get; set; }
        public string DataType { get; set; }
        public int? OrdinalPosition { get; set; }
        public DateTime? ProfilingDate { get; set; }
        public string ProfilingDataType { get; set; }
        public long? RowCount { get; set; }
        public long? ValuesNullRowCount { get; set; }
        public long? ValuesEmptyRowCount { get; set; }
        public long? ValuesDistinctRowCount { get; set; }
        public long? ValuesNondistinctRowCount { get; set; }
        public long? ValuesDefaultRowCount { get; set; }
        public long? ValuesUniqueValues { get; set; }
        public double? ValueMin { get; set; }
        public double? ValueMax { get; set; }
        public double? ValueAvg { get; set; }
        public double? ValueStddev { get; set; }
        public double? ValueVar { get; set; }
        public string ValueMinString { get; set; }
        public string ValueMaxString { get; set; }
        public DateTime? ValueMinDate { get; set; }
        public DateTime? ValueMaxDate { get; set; }
        public long? StringLengthMin { get; set; }
        public long? StringLengthMax { get; set; }
        public double? StringLengthAvg { get; set; }
        public double? StringLengthStddev { get; set; }
        public double? StringLengthVar { get; set; }
        public string ValuesListMode { get; set; }
        public long? ValuesListRowsCount { get; set; }
        /// <summary>
        /// Narrows the long count for callers that need an int. It returns null when there is no
        /// count or the count is outside int range, so 3,000,000,000 gives null instead of a
        /// wrapped value.
        /// </summary>
        public int? ValuesListRowsCountInt 
        { 
            get 
            {
                if (!ValuesListRowsCount.HasValue)
                {
                    return null;
                }
                if (ValuesListRowsCount.Value < int.MinValue || ValuesListRowsCount.Value > int.MaxValue)
                {
                    return null;
                }
                return (int)ValuesListRowsCount.Value;
            }
        }
        public bool RefreshAtImport { get; set; }
        public bool IsDisabledByClassification { get; set; }
        public bool DistributionProfileDataExists { get => !DistributionProfileDataNotExists(); }
        public bool ValueProfileDataExists { get => !ValueProfileDataNotExists(); }
        public bool ValuesProfiledWithQueryFilter { get; set; }
        public bool DistributionProfiledWithQueryFilter { get; set; }
        /// <summary>
        /// Initialize does not fill this sequence; it stays null until a caller assigns it.
        /// </summary>
        public IEnumerable<ColumnProfileObject> ColumnProfile { get; set; }

        public void Initialize(DbDataReader data)
        {
            ColumnId = data.Field<int>("column_id");
            TableId = data.Field<int>("table_id");
            Name = data.Field<string>("name");
            Title = data.Field<string>("title");
            Path = data.Field<string>("path");
            Description = data.Field<string>("description");
            DataType = data.Field<string>("datatype");
            OrdinalPosition = data.Field<int?>("ordinal_position");
            ProfilingDate = data.Field<DateTime?>("profiling_date");
            ProfilingDataType = data.Field<string>("profiling_data_type");
            RowCount = data.Field<long?>("row_count");
            ValuesNullRowCount = data.Field<long?>("values_null_row_count");
            ValuesEmptyRowCount = data.Field<long?>("values_empty_row_count");
            ValuesDistinctRowCount = data.Field<long?>("values_distinct_row_count");
            ValuesNondistinctRowCount = data.Field<long?>("values_nondistinct_row_count");
            ValuesDefaultRowCount = data.Field<long?>("values_default_row_count");
            ValuesUniqueValues = data.Field<long?>("values_unique_values");
            ValueMin = data.Field<double?>("value_min");
            ValueMax = data.Field<double?>("value_max");
            ValueAvg = data.Field<double?>("value_avg");
            ValueStddev = data.Field<double?>("value_stddev");
            ValueVar = data.Field<double?>("value_var");
            ValueMinString = data.Field<string>("value_min_string");
            ValueMaxString = data.Field<string>("value_max_string");
            ValueMinDate = data.Field<DateTime?>("value_min_date");
            ValueMaxDate = data.Field<DateTime?>("value_max_date");
            StringLengthMin = data.Field<long?>("string_length_min");
            StringLengthMax = data.Field<long?>("string_length_max");
            StringLengthAvg = data.Field<double?>("string_length_avg");
            StringLengthStddev = data.Field<double?>("string_length_stddev");
            StringLengthVar = data.Field<double?>("string_length_var");
            ValuesListMode = data.Field<string>("values_list_mode");
            // The column is read as int? and widened, so the stored long never holds more than int
            // range after loading.
            var valuesListRowsCount = data.Field<int?>("values_list_rows_count");
            ValuesListRowsCount = valuesListRowsCount.HasValue ? valuesListRowsCount.Value : (long?)null;
            RefreshAtImport = data.Field<bool>("refresh_at_import");
            ValuesProfiledWithQueryFilter = data.Field<bool>("values_profiled_with_query_filter");
            DistributionProfiledWithQueryFilter = data.Field<bool>("distribution_profiled_with_query_filter");
            
            // Custom fields are loaded after the column's own fields, using the same reader row.
            base.Initialize(data);

            // These two steps read the fields assigned above, so they must stay after the reads.
            ChangeValuesListModeToDefault();
            SetTextForSparkLine();
        }

        /// <summary>
        /// Returns true only when every value and string-length statistic is null. The values-list
        /// fields are not part of this check.
        /// </summary>
        private bool ValueProfileDataNotExists()
        {
            return !(ValueMin != null || ValueMax != null || ValueAvg != null || ValueStddev != null || ValueVar != null ||
                ValueMinString != null || ValueMaxString != null || ValueMaxDate != null || ValueMinDate != null ||
                StringLengthMin != null || StringLengthMax != null || StringLengthAvg != null || StringLengthStddev != null ||
                StringLengthVar != null);
        }

        /// <summary>
        /// Returns true only when all four distribution counts are null; the default-value count is
        /// not checked.
        /// </summary>
        private bool DistributionProfileDataNotExists()
        {
            return !(ValuesDistinctRowCount != null || ValuesNondistinctRowCount != null || ValuesEmptyRowCount != null || ValuesNullRowCount != null);
        }

        /// <summary>
        /// Any mode other than "T", "R" or "S", null included, becomes "T". So ValuesListMode is
        /// never null right after Initialize.
        /// </summary>
        private void ChangeValuesListModeToDefault()
        {
            string distinct = "T";
            string resultOfSample = "R";
            string systemData = "S";
            if (ValuesListMode != distinct
                && ValuesListMode != resultOfSample
                && ValuesListMode != systemData)
            {
                ValuesListMode = distinct;
            }
        }
        /// <summary>
        /// Each percentage is the count divided by RowCount times 100. A null RowCount makes the
        /// expression null and the ?? turns it into 0. Checks run in order and the first match
        /// wins. Example: RowCount 100 with distinct 60, non-distinct 30, empty 10 and null 0 fails
        /// the first four checks (60+30 is 90) and matches "100% NON NULL" (60+30+10 is 100).
        /// </summary>
        public void SetTextForSparkLine()
        {
            // The * 1d forces double division; without it, long division would truncate 99/100 to
            // 0.
            double nullPercentage = (ValuesNullRowCount.GetValueOrDefault() * 1d) / RowCount * 100 ?? 0;
            double emptyPercentage = (ValuesEmptyRowCount.GetValueOrDefault() * 1d) / RowCount * 100 ?? 0;
            double distinctPercentage = (ValuesDistinctRowCount.GetValueOrDefault() * 1d) / RowCount * 100 ?? 0;
            // Unique is tested first, so a fully distinct column gets this label even if other
            // counts also match.
            if (distinctPercentage == 100)
            {
                TextForSparkLine = "100% UNIQUE";
            }
            else if(nullPercentage == 100)
            {
                TextForSparkLine = "100% NULL";
            }
            else if(emptyPercentage == 100)
            {
                TextForSparkLine ="NULL OR EMPTY";
            }
            else if((ValuesDistinctRowCount.GetValueOrDefault() + ValuesNondistinctRowCount.GetValueOrDefault()) == RowCount)
            {
                TextForSparkLine = "100% NON EMPTY";
            }
            else if((ValuesDistinctRowCount.GetValueOrDefault() + ValuesNondistinctRowCount.GetValueOrDefault() + ValuesEmptyRowCount.GetValueOrDefault()) == RowCount)
            {
                TextForSparkLine = "100% NON NULL";
            }
            else
            {
                TextForSparkLine = string.Empty;
            }
        }
        /// <summary>
        /// Clears the header fields (date, type, row count, default count), then both statistic
        /// groups. The sparkline text is not recomputed.
        /// </summary>
        public void NullAllProfilingData()
        {
            ProfilingDate = null;
            ProfilingDataType = null;
            RowCount = null;
            ValuesDefaultRowCount = null;
            NullDistributionSectionOfProfilingData();
            NullValueSectionOfProfilingData();
        }
        /// <summary>
        /// Checks the value group, including the values-list fields, and the four distribution
        /// counts. It does not check ProfilingDate, RowCount or ValuesDefaultRowCount.
        /// </summary>
        public bool ThereIsNoProfiling()
        {
            return ValuesListMode == null
                   && ValuesListRowsCount == null
                   && ValuesUniqueValues == null
                   && ValueMin == null
                   && ValueMax == null
                   && ValueAvg == null
                   && ValueStddev == null
                   && ValueVar == null
                   && ValueMinString == null
                   && ValueMaxString == null
                   && ValueMinDate == null
                   && ValueMaxDate == null
                   && StringLengthMin == null
                   && StringLengthMax == null
                   && StringLengthAvg == null
                   && StringLengthStddev == null
                   && StringLengthVar == null
                   && ValuesNullRowCount == null
                   && ValuesDistinctRowCount == null
                   && ValuesEmptyRowCount == null
                   && ValuesNondistinctRowCount == null;
        }

        /// <summary>
        /// Also clears the values-list mode, count and unique-value count, and resets the
        /// query-filter flag for values.
        /// </summary>
        public void NullValueSectionOfProfilingData()
        {
            ValuesListMode = null;
            ValuesListRowsCount = null;
            ValuesUniqueValues = null;
            ValueMin = null;
            ValueMax = null;
            ValueAvg = null;
            ValueStddev = null;
            ValueVar = null;
            ValueMinString = null;
            ValueMaxString = null;
            ValueMinDate = null;
            ValueMaxDate = null;
            StringLengthMin = null;
            StringLengthMax = null;
            StringLengthAvg = null;
            StringLengthStddev = null;
            StringLengthVar = null;
            ValuesProfiledWithQueryFilter = false;
        }

        /// <summary>
        /// Clears the four distribution counts and resets the distribution query-filter flag.
        /// ValuesDefaultRowCount is left as it is.
        /// </summary>
        public void NullDistributionSectionOfProfilingData()
        {
            ValuesNullRowCount = null;
            ValuesDistinctRowCount = null;
            ValuesEmptyRowCount = null;
            ValuesNondistinctRowCount = null;
            DistributionProfiledWithQueryFilter = false;
        }
    }
}
