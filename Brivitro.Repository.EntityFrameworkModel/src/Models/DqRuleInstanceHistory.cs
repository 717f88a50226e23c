/*
 * A snapshot of a rule instance's settings as of ModifiedDate, linked by RuleInstanceId. Some
 * names differ from DqRuleInstances (RuleParameters against Parameters, RuleFilterSql against
 * FilterSql), so copying between the two must map those fields by hand.
 */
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
        public int Severity { get; set; }
        public bool NullIsError { get; set; }
        public bool SaveFailedRows { get; set; }
        public string FailedRowsColumnsId { get; set; }
        public string FailedRowsColumnsSorting { get; set; }
        public string FailedRowsColumnsAdditional { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime ModifiedDate { get; set; }
    }
}
