/*
 * One failing row found by a rule instance, identified by RowId and stored with its RowValues
 * text; FirstSeen and LastSeen bound when it was observed.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DqFailedRows
    {
        public int RuleInstanceId { get; set; }
        public DateTime LastSeen { get; set; }
        public string RowValues { get; set; }
        public string RowId { get; set; }
        public DateTime FirstSeen { get; set; }
    }
}
