/*
 * Applies one rule definition to one target: RuleId selects the DqRuleDefinitions row, DatabaseId,
 * TableId and the nullable ColumnId place it, and ObjectType with ObjectId name the object.
 * Severity, NullIsError, FilterSql and Parameters tune the check, while the failed-row fields set
 * whether and which failing rows are kept. Its runs hang off DqRuleRuns by RuleInstanceId,
 * starting as an empty collection.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DqRuleInstances
    {
        public DqRuleDefinitions Rule { get; set; }
        public int RuleInstanceId { get; set; }
        public string ObjectType { get; set; }
        public bool SaveFailedRows { get; set; }
        public string FilterSql { get; set; }
        public string FailedRowsColumnsId { get; set; }
        public int RuleId { get; set; }
        /// <summary>
        /// Nullable, so an instance can carry no enabled setting at all, and readers have to choose
        /// how to treat null.
        /// </summary>
        public bool? Enabled { get; set; }
        public int Severity { get; set; }
        public string Description { get; set; }
        public int ObjectId { get; set; }
        public int DatabaseId { get; set; }
        public int? FailedRowsLimit { get; set; }
        public string Parameters { get; set; }
        public string FailedRowsColumnsAdditional { get; set; }
        public string FailedRowsColumnsSorting { get; set; }
        public int TableId { get; set; }
        public DateTime LastModifiedDate { get; set; }
        public bool NullIsError { get; set; }
        /// <summary>
        /// LastModifiedBy is a nullable int while CreatedBy is a string, so the two audit fields
        /// hold different kinds of value.
        /// </summary>
        public int? LastModifiedBy { get; set; }
        public int? ColumnId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public bool UseOnlyCompleteStatistics { get; set; }
        public Databases Database { get; set; }
        public virtual ICollection<DqRuleRuns> DqRuleRuns { get; set; } = new List<DqRuleRuns>();
    }
}
