/*
 * Approvable suggestion of a primary key name for one column of one table, with an optional
 * probability.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class SuggestionsPrimaryKeys : ApprovableSuggestion
    {
        public int? Probability { get; set; }
        public int TableId { get; set; }
        public int SuggestionId { get; set; }
        public string PkName { get; set; }
        public int ColumnId { get; set; }
    }
}
