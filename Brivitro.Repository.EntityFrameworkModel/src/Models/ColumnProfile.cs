/*
 * One labelled group of a column's profile, with its row count, optional numeric bounds and
 * optional sort value, linked by ColumnId.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class ColumnProfile
    {
        public int RowCount { get; set; }
        public double? ValueMin { get; set; }
        public double? ValueMax { get; set; }
        public string GroupLabel { get; set; }
        public int ColumnId { get; set; }
        public int? ValueSort { get; set; }
        public Columns Column { get; set; }
    }
}
