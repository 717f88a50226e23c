/*
 * Entity holding a primary key name with a table id and column id.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class SuggestionsPrimaryKeysDetails
    {
        public int TableId { get; set; }
        public string PkName { get; set; }
        public int ColumnId { get; set; }
    }
}
