/*
 * Holds one profiling snapshot of a column taken on ProfilingDate: row counts split into distinct,
 * non-distinct, empty and null values, plus minimum, maximum, average and spread figures kept in
 * separate numeric, date and string forms. The numeric figures are nullable, but ValueMaxDate and
 * ValueMinDate are not, so a row with no date bounds still carries DateTime.MinValue when they
 * were never assigned.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class ColumnsProfilingHistory
    {
        public int ValuesDistinctRowCount { get; set; }
        public int ValuesNondistinctRowCount { get; set; }
        public int ValuesEmptyRowCount { get; set; }
        public int ValuesNullRowCount { get; set; }
        public int HistoryId { get; set; }
        public DateTime ProfilingDate { get; set; }
        /// <summary>
        /// A nullable long, unlike the int row counts, so a missing unique-value figure stays
        /// distinct from zero.
        /// </summary>
        public long? ValuesUniqueValues { get; set; }
        public int RowCount { get; set; }
        public int ColumnId { get; set; }
        public string ProfilingDataType { get; set; }
        public string ValueMaxString { get; set; }
        public string ValueMinString { get; set; }
        public DateTime ValueMaxDate { get; set; }
        public DateTime ValueMinDate { get; set; }
        public double? ValueMax { get; set; }
        public double? ValueMin { get; set; }
        public double? ValueAvg { get; set; }
        public double? ValueStddev { get; set; }
        public double? ValueVar { get; set; }
        /// <summary>
        /// The string length bounds are stored as strings, not numbers, so comparing them needs
        /// parsing first.
        /// </summary>
        public string StringLengthMax { get; set; }
        public string StringLengthMin { get; set; }
    }
}
