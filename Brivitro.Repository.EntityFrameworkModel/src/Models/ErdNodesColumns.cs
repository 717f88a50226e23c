using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    /// <summary>A column shown on an area diagram's node (table erd_nodes_columns).</summary>
    public class ErdNodesColumns
    {
        public int NodeColumnId { get; set; }
        public int NodeId { get; set; }
        public int ColumnId { get; set; }
        public int AreaId { get; set; }
        public Columns Column { get; set; }
    }
}
