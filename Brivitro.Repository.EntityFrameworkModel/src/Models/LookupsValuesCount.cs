using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    /// <summary>How many rows of one column hold one lookup value, as last counted.</summary>
    public class LookupsValuesCount
    {
        public int ValueId { get; set; }
        public int ColumnId { get; set; }
        public long RowCount { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
