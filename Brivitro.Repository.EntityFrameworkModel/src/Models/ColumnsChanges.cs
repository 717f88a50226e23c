/*
 * Change record for one column: an Operation with current values and, for most of them, a matching
 * Before value, so comparing BeforeDatatype with Datatype shows a type change. It implements
 * ISCTChange through Id, Description and DescriptionBy.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class ColumnsChanges : ISCTChange
    {
        public int ColumnId { get; set; }
        public int? ReportId { get; set; }
        public int? TableId { get; set; }
        public int Id { get; set; }
        public int UpdateId { get; set; }
        public string ColumnName { get; set; }
        public string Operation { get; set; }
        public string ItemType { get; set; }
        public int? DatabaseId { get; set; }
        public string Description { get; set; }
        public string Path { get; set; }
        public string BeforeColumnName { get; set; }
        public string BeforeComputedFormula { get; set; }
        public string ComputedFormula { get; set; }
        public string BeforeDataLength { get; set; }
        public string DataLength { get; set; }
        public string BeforeDatatype { get; set; }
        public string Datatype { get; set; }
        public string DefaultValue { get; set; }
        public string BeforeDefaultValue { get; set; }
        /// <summary>
        /// Before flags are strings while the current IsComputed and IsIdentity are bool, so
        /// comparing the two sides needs a conversion.
        /// </summary>
        public string BeforeIsComputed { get; set; }
        public bool IsComputed { get; set; }
        public string BeforeIsIdentity { get; set; }
        public bool IsIdentity { get; set; }
        public string BeforeItemType { get; set; }
        public int Level { get; set; }
        /// <summary>
        /// Before values for level, ordinal position and parent are nullable; the current Level and
        /// OrdinalPosition are not.
        /// </summary>
        public int? BeforeLevel { get; set; }
        public string BeforeNullable { get; set; }
        public string Nullable { get; set; }
        public int? BeforeOrdinalPosition { get; set; }
        public int OrdinalPosition { get; set; }
        public int? BeforeParentId { get; set; }
        public int? ParentId { get; set; }
        public string BeforePath { get; set; }
        public string DescriptionBy { get; set; }
    }
}
