/*
 * Change log entry: Table, Column and RowId locate the changed value, which is stored raw and
 * plain. It also records who made the change, when, and from which product and client version.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class ChangesHistory
    {
        public DateTime CreationDate { get; set; }
        public string Column { get; set; }
        public int ChangesHistoryId { get; set; }
        public string ValuePlain { get; set; }
        public string Value { get; set; }
        public string Product { get; set; }
        public string CreatedBy { get; set; }
        public string Table { get; set; }
        public int RowId { get; set; }
        public int? DatabaseId { get; set; }
        public int? UserId { get; set; }
        public string ClientVersion { get; set; }
    }
}
