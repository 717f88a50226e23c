/*
 * A column value with a row count, linked to its column by ColumnId.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class ColumnValues
    {
        public int ColumnId { get; set; }
        public int RowCount { get; set; }
        public string Value { get; set; }
        public Columns Column { get; set; }
    }
}
