/*
 * Column entity, owned by a table or a report through the nullable TableId and ReportId. It nests
 * under other columns through Parent, ParentId and InverseParent, and links to relations on either
 * the foreign key or the primary key side. Besides names, types and AI descriptions, it stores
 * profiling results: row counts, value and string length statistics, and min and max values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Columns : CustomFieldsData, IBaseAiProperties, IBaseDescription, IMetadataWithSource, ISourceName, ITitle
    {
        public string DataType { get; set; }
        public string SubType { get; set; }
        public bool IsNullable { get; set; }
        public string ComputedDefault { get; set; }
        public string DisplayNameFilter { get; set; }
        public int Id { get; set; }
        public int ColumnId { get; set; }
        public Tables Table { get; set; }
        public Reports Report { get; set; }
        /// <summary>
        /// Both owner keys are nullable, so EF Core treats each owner relationship as optional.
        /// </summary>
        public int? TableId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string ItemType { get; set; }
        public string Source { get; set; }
        public string Status { get; set; }
        public string Path { get; set; }
        public long? ValuesUniqueValues { get; set; }
        public int? ReportId { get; set; }
        public string ValuesListMode { get; set; }
        public string Datatype { get; set; }
        public string Description { get; set; }
        public int RowCount { get; set; }
        public int? ValuesNullRowCount { get; set; }
        /// <summary>
        /// Nullable parent key for nested columns; InverseParent is the collection side of the same
        /// self-reference.
        /// </summary>
        public int? ParentId { get; set; }
        public Lookups Lookup { get; set; }
        public bool? Nullable { get; set; }
        /// <summary>
        /// Collections start as empty lists, so code can add to them on a new column without a null
        /// check.
        /// </summary>
        public virtual ICollection<UniqueConstraintsColumns> UniqueConstraintsColumns { get; set; } = new List<UniqueConstraintsColumns>();
        public int Sort { get; set; }
        public int Level { get; set; }
        public virtual ICollection<Columns> InverseParent { get; set; } = new List<Columns>();
        public string ProfilingDataType { get; set; }
        public bool IsIdentity { get; set; }
        public string DefaultValue { get; set; }
        public string DataLength { get; set; }
        public int? OrdinalPosition { get; set; }
        public string DescriptionSource { get; set; }
        public int? LookupId { get; set; }
        public bool IsComputed { get; set; }
        public string ComputedFormula { get; set; }
        /// <summary>
        /// Two collections point at TablesRelationsColumns, so InverseProperty pairs each one with
        /// its navigation on that type. Without it, EF Core cannot tell which of the two
        /// relationships a collection belongs to and fails when building the model.
        /// </summary>
        [InverseProperty("ColumnFk")] public virtual ICollection<TablesRelationsColumns> TablesRelationsColumnsColumnFk { get; set; } = new List<TablesRelationsColumns>();
        /// <summary>
        /// Nullable, so a column without numeric bounds keeps null rather than zero.
        /// </summary>
        public double? ValueMin { get; set; }
        public double? ValueMax { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public string DescriptionAi { get; set; }
        public string DescriptionAiBy { get; set; }
        /// <summary>
        /// Pairs with the ColumnPk navigation, the other side of the same two-relationship case.
        /// </summary>
        [InverseProperty("ColumnPk")] public virtual ICollection<TablesRelationsColumns> TablesRelationsColumnsColumnPk { get; set; } = new List<TablesRelationsColumns>();
        public string PrimaryKey { get; set; }
        public int ValuesEmptyRowCount { get; set; }
        public int ValuesDistinctRowCount { get; set; }
        public int ValuesNondistinctRowCount { get; set; }
        public long? StringLengthMax { get; set; }
        public long? StringLengthMin { get; set; }
        public string ValueMinString { get; set; }
        public string ValueMaxString { get; set; }
        /// <summary>
        /// Non-nullable, so an unset date reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime ValueMinDate { get; set; }
        public DateTime ValueMaxDate { get; set; }
        public Columns Parent { get; set; }
        public double? StringLengthAvg { get; set; }
        public double? StringLengthStddev { get; set; }
        public double? StringLengthVar { get; set; }
        public double? ValueAvg { get; set; }
        public double? ValueStddev { get; set; }
        public double? ValueVar { get; set; }
        /// <summary>
        /// Non-nullable as IBaseAiProperties declares it, so a column never described by AI reports
        /// DateTime.MinValue.
        /// </summary>
        public DateTime DescriptionAiCreationDate { get; set; }
        public string DefaultDef { get; set; }
        public DateTime ProfilingDate { get; set; }
        public int ValuesDefaultRowCount { get; set; }
        public int ValuesListRowsCount { get; set; }
    }
}
