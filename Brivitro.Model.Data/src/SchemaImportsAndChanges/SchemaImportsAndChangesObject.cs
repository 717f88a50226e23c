/*
 * Represents one row of schema import and change history, combining import-level fields held in
 * SchemaImportsAndChangesBase with object, element and child-column details declared here. An
 * instance can be left empty, read from a DbDataReader row, or copied from a
 * SchemaImportsAndChangesImportObject. Reading from a reader runs the base first and then every
 * column below. Copying from an import object sets only import-level and object-level fields,
 * leaving schema, names, element and child details unset. Most properties come in pairs: a current
 * value and a Before-prefixed one read from the matching before_ column.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System;
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.SchemaImportsAndChanges
{
    /// <summary>
    /// The debugger shows schema, object name, path and element name joined by dots; all four are
    /// unset for an instance built from an import object.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{ObjectSchema}.{ObjectName}.{Path}.{ElementName}")]
    public class SchemaImportsAndChangesObject : SchemaImportsAndChangesBase, IInitializable
    {
        public SchemaImportsAndChangesObject()
        { }

        /// <summary>
        /// Initialize is virtual, so a derived override runs from here before the derived
        /// constructor body.
        /// </summary>
        public SchemaImportsAndChangesObject(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Copies import-level fields one by one. Any property not listed, including names, schema,
        /// path and element details, stays at its default.
        /// </summary>
        public SchemaImportsAndChangesObject(SchemaImportsAndChangesImportObject import)
        {
            this.UpdateId = import.UpdateId;
            this.UpdateDate = import.UpdateDate;
            this.ImportType = import.ImportType;
            this.ConnectionDetails = import.ConnectionDetails;
            this.User = import.User;
            this.DBMSVersion = import.DBMSVersion;
            this.AddedCount = import.AddedCount;
            this.UpdatedCount = import.UpdatedCount;
            this.DeletedCount = import.DeletedCount;
            // ObjectChangeId is a non-nullable int here, so a null on the import object becomes 0.
            // For example, an import with no object change gets ObjectChangeId 0.
            this.ObjectChangeId = import.ObjectChangeId.GetValueOrDefault();
            this.ObjectDescription = import.ObjectDescription;
            this.ObjectDescriptionBy = import.ObjectDescriptionBy;
            this.ObjectDescriptionDate = import.ObjectDescriptionDate;
            this.ObjectDefinition = import.ObjectDefinition;
            this.BeforeDefinition = import.BeforeDefinition;
            this.FunctionType = import.FunctionType;
            this.BeforeFunctionType = import.BeforeFunctionType;
            this.ObjectType = import.ObjectType;
            this.BeforeObjectType = import.BeforeObjectType;
            this.ObjectSubtype = import.ObjectSubtype;
            this.BeforeObjectSubtype = import.BeforeObjectSubtype;
            this.SchemaUpdateDescription = import.SchemaUpdateDescription;
            this.SchemaUpdateDescriptionBy = import.SchemaUpdateDescriptionBy;
            this.SchemaUpdateDescriptionDate = import.SchemaUpdateDescriptionDate;
            this.ChangesId = import.ChangesId;
        }

        #region Properties

        /// <summary>
        /// ObjectIdCurrent and ObjectId come from separate columns, object_id_current and
        /// object_id, and both may hold no value.
        /// </summary>
        public int? ObjectIdCurrent { get; set; }

        /// <summary>
        /// The only non-nullable id in this class. It is assigned from object_change_id in
        /// Initialize and through GetValueOrDefault in the copy constructor.
        /// </summary>
        public int ObjectChangeId { get; set; }

        public int? ElementChangeId { get; set; }

        public int? DatabaseId { get; set; }

        /// <summary>
        /// ObjectChange and ElementChange are text read straight from object_change and
        /// element_change, and nothing in this class checks their values.
        /// </summary>
        public string ObjectChange { get; set; }

        public string ObjectSubtype { get; set; }

        public string BeforeObjectSubtype { get; set; }

        public int? ObjectId { get; set; }

        public string ObjectSchema { get; set; }

        public string BeforeSchema { get; set; }

        public string ObjectName { get; set; }

        public string BeforeName { get; set; }

        public string ElementChange { get; set; }

        public string ElementType { get; set; }

        public string ElementSubtype { get; set; }

        public int? ElementId { get; set; }

        /// <summary>
        /// ElementName and ElementId sit beside BeforeElementName, but ElementId has no Before
        /// counterpart.
        /// </summary>
        public string ElementName { get; set; }

        public string BeforeElementName { get; set; }

        public int? OrdinalPosition { get; set; }

        public int? BeforeOrdinalPosition { get; set; }

        public string Datatype { get; set; }

        public string BeforeDatatype { get; set; }

        /// <summary>
        /// Data length is kept as text rather than a number, read with Field&lt;string&gt;, and is
        /// paired with BeforeDataLength.
        /// </summary>
        public string DataLength { get; set; }

        public string BeforeDataLength { get; set; }

        /// <summary>
        /// Nullable and the flags that follow are bool?, so each can hold true, false or no value,
        /// independently of its Before counterpart.
        /// </summary>
        public bool? Nullable { get; set; }

        public bool? BeforeNullable { get; set; }

        public string DefaultValue { get; set; }

        public string BeforeDefaultValue { get; set; }

        public bool? IsIdentity { get; set; }

        public bool? BeforeIsIdentity { get; set; }

        public bool? IsComputed { get; set; }

        public bool? BeforeIsComputed { get; set; }

        public string ComputedFormula { get; set; }

        public string BeforeComputedFormula { get; set; }

        /// <summary>
        /// Before, After and InsteadOf are flags read from the before, after and instead_of
        /// columns. BeforeBefore is the before_ counterpart of Before, following the pairing used
        /// throughout.
        /// </summary>
        public bool? Before { get; set; }

        public bool? BeforeBefore { get; set; }

        public bool? After { get; set; }

        public bool? BeforeAfter { get; set; }

        public bool? InsteadOf { get; set; }

        public bool? BeforeInsteadOf { get; set; }

        /// <summary>
        /// OnInsert, OnUpdate and OnDelete follow the same nullable pairing of a current flag and
        /// its before_ value.
        /// </summary>
        public bool? OnInsert { get; set; }

        public bool? BeforeOnInsert { get; set; }

        public bool? OnUpdate { get; set; }

        public bool? BeforeOnUpdate { get; set; }

        public bool? OnDelete { get; set; }

        public bool? BeforeOnDelete { get; set; }

        public bool? Disabled { get; set; }

        public bool? BeforeDisabled { get; set; }

        public string ElementDefinition { get; set; }

        public string BeforeElementDefinition { get; set; }

        public bool? PrimaryKey { get; set; }

        public bool? BeforePrimaryKey { get; set; }

        /// <summary>
        /// The primary-key and foreign-key table names and schemas each have a current and a
        /// before_ value, giving eight string properties for the two tables.
        /// </summary>
        public string PkTableName { get; set; }

        public string FkTableName { get; set; }

        public string BeforePkTableName { get; set; }

        public string BeforeFkTableName { get; set; }

        public string PkTableSchema { get; set; }

        public string FkTableSchema { get; set; }

        public string BeforePkTableSchema { get; set; }

        public string BeforeFkTableSchema { get; set; }

        /// <summary>
        /// The Child properties describe a column under the element. Each has a current and a
        /// ChildBefore variant for id, name, ordinal position and the linked foreign-key and
        /// primary-key column.
        /// </summary>
        public int? ChildElementColumnId { get; set; }

        public string ChildOperation { get; set; }

        public int? ChildColumnId { get; set; }

        public string ChildColumnName { get; set; }

        public int? ChildBeforeColumnId { get; set; }

        public string ChildBeforeColumnName { get; set; }

        public int? ChildOrdinalPosition { get; set; }

        public int? ChildBeforeOrdinalPosition { get; set; }

        public int? ChildColumnFkId { get; set; }

        public int? ChildBeforeColumnFkId { get; set; }

        public string ChildColumnFkName { get; set; }

        public string ChildBeforeColumnFkName { get; set; }

        public int? ChildColumnPkId { get; set; }

        public int? ChildBeforeColumnPkId { get; set; }

        public string ChildColumnPkName { get; set; }

        public string ChildBeforeColumnPkName { get; set; }

        /// <summary>
        /// ParameterMode and BeforeParameterMode are text, read from parameter_mode and
        /// before_parameter_mode.
        /// </summary>
        public string ParameterMode { get; set; }

        public string BeforeParameterMode { get; set; }

        /// <summary>
        /// The element description has its own text, date and author, and none of the three has a
        /// Before counterpart.
        /// </summary>
        public string ElementDescription { get; set; }

        public DateTime? ElementDescriptionDate { get; set; }

        public string ElementDescriptionBy { get; set; }

        /// <summary>
        /// CreationDate is a non-nullable DateTime, so an unset instance holds DateTime.MinValue,
        /// while ElementDescriptionDate can hold no value.
        /// </summary>
        public DateTime CreationDate { get; set; }

        public string CreatedBy { get; set; }

        /// <summary>
        /// ParentId, Path and Level each have a Before counterpart, and Path also feeds the
        /// debugger display.
        /// </summary>
        public int? ParentId { get; set; }

        public int? BeforeParentId { get; set; }

        public string Path { get; set; }

        public string BeforePath { get; set; }

        /// <summary>
        /// Level is a nullable int, so a missing level stays distinct from level 0.
        /// </summary>
        public int? Level { get; set; }

        public int? BeforeLevel { get; set; }

        public string ItemType { get; set; }

        public string BeforeItemType { get; set; }

        #endregion

        /// <summary>
        /// Calls base.Initialize first, so base columns are read before this class's own. If the
        /// base also sets any of these properties, the assignments here win because they run later.
        /// </summary>
        public virtual void Initialize(DbDataReader data)
        {
            base.Initialize(data);
            // Every column below is read by exact name from the current row, so the query behind
            // the reader has to return each of these names.
            ObjectIdCurrent = data.Field<int?>("object_id_current");
            // object_change_id is read as a non-nullable int to match its property, while
            // element_change_id beside it is nullable.
            ObjectChangeId = data.Field<int>("object_change_id");
            ElementChangeId = data.Field<int?>("element_change_id");
            DatabaseId = data.Field<int?>("database_id");
            ObjectChange = data.Field<string>("object_change");
            ObjectSubtype = data.Field<string>("object_subtype");
            BeforeObjectSubtype = data.Field<string>("before_object_subtype");
            ObjectId = data.Field<int?>("object_id");
            ObjectSchema = data.Field<string>("object_schema");
            BeforeSchema = data.Field<string>("before_schema");
            ObjectName = data.Field<string>("object_name");
            BeforeName = data.Field<string>("before_name");
            ElementChange = data.Field<string>("element_change");
            ElementType = data.Field<string>("element_type");
            ElementSubtype = data.Field<string>("element_subtype");
            ElementId = data.Field<int?>("element_id");
            ElementName = data.Field<string>("element_name");
            BeforeElementName = data.Field<string>("before_element_name");
            OrdinalPosition = data.Field<int?>("ordinal_position");
            BeforeOrdinalPosition = data.Field<int?>("before_ordinal_position");
            Datatype = data.Field<string>("datatype");
            BeforeDatatype = data.Field<string>("before_datatype");
            DataLength = data.Field<string>("data_length");
            BeforeDataLength = data.Field<string>("before_data_length");
            // Each current value is read just before its before_ counterpart, for example nullable
            // and then before_nullable, keeping every pair together.
            Nullable = data.Field<bool?>("nullable");
            BeforeNullable = data.Field<bool?>("before_nullable");
            DefaultValue = data.Field<string>("default_value");
            BeforeDefaultValue = data.Field<string>("before_default_value");
            IsIdentity = data.Field<bool?>("is_identity");
            BeforeIsIdentity = data.Field<bool?>("before_is_identity");
            IsComputed = data.Field<bool?>("is_computed");
            BeforeIsComputed = data.Field<bool?>("before_is_computed");
            ComputedFormula = data.Field<string>("computed_formula");
            BeforeComputedFormula = data.Field<string>("before_computed_formula");
            Before = data.Field<bool?>("before");
            BeforeBefore = data.Field<bool?>("before_before");
            After = data.Field<bool?>("after");
            BeforeAfter = data.Field<bool?>("before_after");
            InsteadOf = data.Field<bool?>("instead_of");
            BeforeInsteadOf = data.Field<bool?>("before_instead_of");
            OnInsert = data.Field<bool?>("on_insert");
            BeforeOnInsert = data.Field<bool?>("before_on_insert");
            OnUpdate = data.Field<bool?>("on_update");
            BeforeOnUpdate = data.Field<bool?>("before_on_update");
            OnDelete = data.Field<bool?>("on_delete");
            BeforeOnDelete = data.Field<bool?>("before_on_delete");
            Disabled = data.Field<bool?>("disabled");
            BeforeDisabled = data.Field<bool?>("before_disabled");
            ElementDefinition = data.Field<string>("element_definition");
            BeforeElementDefinition = data.Field<string>("before_element_definition");
            PrimaryKey = data.Field<bool?>("primary_key");
            BeforePrimaryKey = data.Field<bool?>("before_primary_key");
            // The four key table names are read as the current pair first, then the before pair,
            // and the schemas that follow use the same order.
            PkTableName = data.Field<string>("pk_table_name");
            FkTableName = data.Field<string>("fk_table_name");
            BeforePkTableName = data.Field<string>("before_pk_table_name");
            BeforeFkTableName = data.Field<string>("before_fk_table_name");
            PkTableSchema = data.Field<string>("pk_table_schema");
            FkTableSchema = data.Field<string>("fk_table_schema");
            BeforePkTableSchema = data.Field<string>("before_pk_table_schema");
            BeforeFkTableSchema = data.Field<string>("before_fk_table_schema");
            // Child column fields are read in current and ChildBefore pairs, mirroring the order
            // of the property declarations.
            ChildElementColumnId = data.Field<int?>("child_element_column_id");
            ChildOperation = data.Field<string>("child_operation");
            ChildColumnId = data.Field<int?>("child_column_id");
            ChildColumnName = data.Field<string>("child_column_name");
            ChildBeforeColumnId = data.Field<int?>("child_before_column_id");
            ChildBeforeColumnName = data.Field<string>("child_before_column_name");
            ChildOrdinalPosition = data.Field<int?>("child_ordinal_position");
            ChildBeforeOrdinalPosition = data.Field<int?>("child_before_ordinal_position");
            ChildColumnFkId = data.Field<int?>("child_column_fk_id");
            ChildBeforeColumnFkId = data.Field<int?>("child_before_column_fk_id");
            ChildColumnFkName = data.Field<string>("child_column_fk_name");
            ChildBeforeColumnFkName = data.Field<string>("child_before_column_fk_name");
            ChildColumnPkId = data.Field<int?>("child_column_pk_id");
            ChildBeforeColumnPkId = data.Field<int?>("child_before_column_pk_id");
            ChildColumnPkName = data.Field<string>("child_column_pk_name");
            ChildBeforeColumnPkName = data.Field<string>("child_before_column_pk_name");
            ParameterMode = data.Field<string>("parameter_mode");
            BeforeParameterMode = data.Field<string>("before_parameter_mode");
            ElementDescription = data.Field<string>("element_description");
            ElementDescriptionDate = data.Field<DateTime?>("element_description_date");
            ElementDescriptionBy = data.Field<string>("element_description_by");
            // creation_date goes into a non-nullable DateTime, unlike element_description_date
            // just above.
            CreationDate = data.Field<DateTime>("creation_date");
            CreatedBy = data.Field<string>("created_by");
            ParentId = data.Field<int?>("parent_id");
            BeforeParentId = data.Field<int?>("before_parent_id");
            Path = data.Field<string>("path");
            BeforePath = data.Field<string>("before_path");
            Level = data.Field<int?>("level");
            BeforeLevel = data.Field<int?>("before_level");
            // item_type and before_item_type are the final pair. A new property needs a matching
            // line here, and a line in the import constructor only if it is an import-level value.
            ItemType = data.Field<string>("item_type");
            BeforeItemType = data.Field<string>("before_item_type");
        }
    }
}
