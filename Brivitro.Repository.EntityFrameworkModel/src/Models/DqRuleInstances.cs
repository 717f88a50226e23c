using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DqRuleInstances
    {
        public DqRuleDefinitions Rule { get; set; }
        public int RuleInstanceId { get; set; }
        public string ObjectType { get; set; }
        public string SaveFailedRows { get; set; }
        public string FilterSql { get; set; }
        public int FailedRowsColumnsId { get; set; }
        public int RuleId { get; set; }
        public bool? Enabled { get; set; }
        public string Severity { get; set; }
        public string Description { get; set; }
        public int ObjectId { get; set; }
        public int DatabaseId { get; set; }
        public string FailedRowsLimit { get; set; }
        public string Parameters { get; set; }
        public string FailedRowsColumnsAdditional { get; set; }
        public string FailedRowsColumnsSorting { get; set; }
        public int TableId { get; set; }
        public DateTime LastModifiedDate { get; set; }
        public string NullIsError { get; set; }
        public string LastModifiedBy { get; set; }
        public int ColumnId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public string UseOnlyCompleteStatistics { get; set; }
        public Databases Database { get; set; }
    }
}
