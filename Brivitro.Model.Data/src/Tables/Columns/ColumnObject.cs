/*
 * Maps the current row of a DbDataReader onto a column record. The record holds identity, table
 * and lookup links, names and descriptions, type details, audit stamps, key, identity and computed
 * flags, and its place in a parent/child hierarchy. The reader constructor runs
 * Initialize(DbDataReader), which copies every fixed field by name and then hands the same reader
 * to the base initializer, so base-level data is read after the fixed fields are set. The
 * parameterless Initialize only defers to the base.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System;
using System.Data.Common;

namespace Brivitro.Model.Data.Tables.Columns
{
    public class ColumnObject : CustomFieldsData, IInitializable, IStatus, IBasicIdentification, ITitle, IDescription, IDescriptionSource
    {
        public int ColumnId { get; set; }
        public int? OrdinalPosition { get; set; }
        public int? TableId { get; set; }
        public int? LookupId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// DescriptionAI and DescriptionSource have private setters, so outside this class they can
        /// only be filled from a reader row in Initialize.
        /// </summary>
        public string DescriptionAI { get; private set; }
        public string DescriptionSource { get; private set; }
        public string Datatype { get; set; }
        public string Status { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public bool PrimaryKey { get; set; }
        /// <summary>
        /// Both lengths are kept as text, exactly as the query returns them, not as numbers.
        /// </summary>
        public string DataLength { get; set; }
        public string DatatypeLen { get; set; }
        public bool Nullable { get; set; }
        public string DefaultValue { get; set; }
        public bool IsIdentity { get; set; }
        public bool IsComputed { get; set; }
        public string ComputedFormula { get; set; }
        public string Source { get; set; }
        public int Sort { get; set; }
        public int? ParentId { get; set; }
        public string Path { get; set; }
        public int Level { get; set; }
        public string ItemType { get; set; }
        public int? ReportId { get; set; }
        public string ExternalId { get; set; }
        public string ParentExternalId { get; set; }
        /// <summary>
        /// Leaves every property at its default, for callers that fill the object by hand.
        /// </summary>
        public ColumnObject() { }

        /// <summary>
        /// The reader must already be positioned on a row, because Initialize reads the current
        /// row's fields directly.
        /// </summary>
        public ColumnObject(DbDataReader data)
        {
            Initialize(data);
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Fields are looked up by name, so the feeding query must return every alias used here,
        /// including "datatypeLen", which is camel case unlike the others.
        /// </summary>
        public override void Initialize(DbDataReader data)
        {
            this.ColumnId = data.Field<int>("column_id");
            this.OrdinalPosition = data.Field<int?>("ordinal_position");
            this.TableId = data.Field<int?>("table_id");
            this.Name = data.Field<string>("name");
            this.Title = data.Field<string>("title");
            this.Description = data.Field<string>("description");
            this.DescriptionAI = data.Field<string>("description_ai");
            this.DescriptionSource = data.Field<string>("description_source");
            this.Datatype = data.Field<string>("datatype");
            this.Status = data.Field<string>("status");
            this.CreationDate = data.Field<DateTime>("creation_date");
            this.CreatedBy = data.Field<string>("created_by");
            this.LastModificationDate = data.Field<DateTime>("last_modification_date");
            this.ModifiedBy = data.Field<string>("modified_by");
            // The primary key flag arrives as text, and only the exact string "1" counts as true,
            // e.g. "1" gives true while "0" or "true" give false.
            this.PrimaryKey = data.Field<string>("primary_key").Equals("1");
            this.DataLength = data.Field<string>("data_length");
            this.DatatypeLen = data.Field<string>("datatypeLen");
            // Unlike primary_key, the nullable, is_identity and is_computed fields are read
            // straight as booleans.
            this.Nullable = data.Field<bool>("nullable");
            this.DefaultValue = data.Field<string>("default_value");
            this.IsIdentity = data.Field<bool>("is_identity");
            this.IsComputed = data.Field<bool>("is_computed");
            this.ComputedFormula = data.Field<string>("computed_formula");
            this.Source = data.Field<string>("source");
            this.Sort = data.Field<int>("sort");
            this.ParentId = data.Field<int?>("parent_id");
            this.Path = data.Field<string>("path");
            this.Level = data.Field<int>("level");
            this.ItemType = data.Field<string>("item_type");
            this.LookupId = data.Field<int?>("lookup_id");
            this.ReportId = data.Field<int?>("report_id");
            this.ExternalId = data.Field<string>("external_id");
            this.ParentExternalId = data.Field<string>("parent_external_id");

            // The base initializer runs last with the same reader, after all fixed fields are
            // assigned.
            base.Initialize(data);
        }
    }
}
