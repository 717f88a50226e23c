/*
 * Defines a data quality rule that instances apply to objects: its type, dimension, the object
 * kinds and data types it fits, its definition text and a separate definition for counting tested
 * rows. Flags mark built-in or external rules, whether nulls may count as errors and whether
 * failed rows may be saved, while Parameters and Restrictions are free text.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DqRuleDefinitions
    {
        public string LikePattern { get; set; }
        public string ClrFunctionName { get; set; }
        public string DataTypes { get; set; }
        public bool IsBuiltIn { get; set; }
        public bool NullCanBeError { get; set; }
        public int RuleId { get; set; }
        public string Type { get; set; }
        public string Library { get; set; }
        public string Name { get; set; }
        public string Dimension { get; set; }
        public string ObjectType { get; set; }
        public bool IsExternal { get; set; }
        public bool SavingFailedRowsEnabled { get; set; }
        public string Description { get; set; }
        public string Definition { get; set; }
        public string TestedRowsCountDefinition { get; set; }
        public string Parameters { get; set; }
        public string Restrictions { get; set; }
    }
}
