/*
 * One execution of a rule instance: when it started, its Status and any Errors text, and the
 * tested and failed row counts, which are nullable longs so a run can end without counts.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DqRuleRuns
    {
        public DateTime CreationDate { get; set; }
        public int RuleInstanceId { get; set; }
        public string Status { get; set; }
        public long? TestedRows { get; set; }
        public long? FailedRows { get; set; }
        public DateTime StartDate { get; set; }
        public string Errors { get; set; }
    }
}
