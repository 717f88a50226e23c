/*
 * Entity holding a string value for one column id under a connection type.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class PopulatedCalculatedColumns
    {
        public string ConnectionType { get; set; }
        public int ColumnId { get; set; }
        public string Value { get; set; }
    }
}
