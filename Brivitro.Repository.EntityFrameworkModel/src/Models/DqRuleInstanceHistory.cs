using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DqRuleInstanceHistory
    {
        public int RuleInstanceId { get; set; }
        public string RuleParameters { get; set; }
        public string RuleFilterSql { get; set; }
        public string Description { get; set; }
        public string Severity { get; set; }
        public string NullIsError { get; set; }
        public string SaveFailedRows { get; set; }
        public int FailedRowsColumnsId { get; set; }
        public string FailedRowsColumnsSorting { get; set; }
        public string FailedRowsColumnsAdditional { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime ModifiedDate { get; set; }
    }
}
