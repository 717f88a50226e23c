/*
 * A flat query row for one classified column: the column's own attributes, audit fields and
 * titles, and the table and database that hold it. From CustomFieldsData it also inherits the
 * column's field1..field100 values, reachable as Fields and as Field1 to Field100. The two
 * collections beside these hold the same column's categories and per-field values as separate
 * rows.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings
{
    public class ClassifiedData : CustomFieldsData, Customization.Interfaces.IMetadata
    {
        public DateTime CreationDate { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string CreatedBy { get; set; }
        public string ModifiedBy { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string DatabaseTitle { get; set; }
        public string TableName { get; set; }
        public string TableTitle { get; set; }
        /// <summary>
        /// Starts as an empty list, so a row with no categories can be enumerated without a null
        /// check; the same holds for CustomFields below.
        /// </summary>
        public virtual ICollection<ClassifiedDataCategory> CustomFieldCategories { get; set; } = new List<ClassifiedDataCategory>();
        /// <summary>
        /// Not the same storage as the inherited Field1..Field100: these are value rows keyed by
        /// CustomFieldId, so filling one does not fill the other.
        /// </summary>
        public virtual ICollection<ClassifiedDataValue> CustomFields { get; set; } = new List<ClassifiedDataValue>();
        public string TableObjectType { get; set; }
        public int ColumnId { get; set; }
        public int? OrdinalPosition { get; set; }
        public int Sort { get; set; }
        public string Source { get; set; }
        public string Status { get; set; }
        public string Datatype { get; set; }
        public string DataLength { get; set; }
        public bool? Nullable { get; set; }
        public string DefaultValue { get; set; }
        public bool IsIdentity { get; set; }
        public bool IsComputed { get; set; }
        public string ComputedFormula { get; set; }
        public int DatabaseId { get; set; }
        public string DatabaseType { get; set; }
        public string DatabaseClass { get; set; }
        public int TableId { get; set; }
        public string TableSchema { get; set; }
        public string TableSubtype { get; set; }
        public string TableSource { get; set; }
    }
}
