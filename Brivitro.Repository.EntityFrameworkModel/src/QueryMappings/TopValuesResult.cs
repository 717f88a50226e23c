/*
 * Holds one value string of a column with its row count and column id.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings
{
    public class TopValuesResult
    {
        public int RowCount { get; set; }
        public string Value { get; set; }
        public int ColumnId { get; set; }
    }
}
