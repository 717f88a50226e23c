using Brivitro.Data.Base.Commands.Results.Base.Interfaces;
using System;
using System.Data;

namespace Brivitro.Data.Base.Commands.Results.SchemaChangeTracking
{
    /// <summary>
    /// List of changes in schema of database
    /// </summary>
    public class SchemaChangeTrackingObject : IInitializable
    {
        /// <summary>
        /// For connected modules, this column returns ID of database object
        /// </summary>
        public int? ObjectIdCurrent { get; set; }
        /// <summary>
        /// Equals update ID in case of scanned module, equals NULL for connected module
        /// </summary>
        public int? UpdateId { get; set; }
        /// <summary>
        /// ID of row in object_change_log table
        /// </summary>
        public int ObjectChangeId { get; set; }
        /// <summary>
        /// ID of row in element_change_log table
        /// </summary>
        public int? ElementChangeId { get; set; }
        /// <summary>
        /// ID of database whose changes are displayed
        /// </summary>
        public int? DatabaseId { get; set; }
        /// <summary>
        /// Date of schema change
        /// </summary>
        public DateTime UpdateDate { get; set; }
        /// <summary>
        /// Type of operation on object - C, U or D
        /// </summary>
        public string ObjectChange { get; set; }
        /// <summary>
        /// Object type changed or added
        /// </summary>
        public string ObjectType { get; set; }
        /// <summary>
        /// Object type preceding change (when changing)
        /// </summary>
        public string BeforeObjectType { get; set; }
        /// <summary>
        /// Object subtype changed or added
        /// </summary>
        public string ObjectSubtype { get; set; }
        /// <summary>
        /// Object subtype preceding change (when changing)
        /// </summary>
        public string BeforeObjectSubtype { get; set; }
        /// <summary>
        /// Check, scalar or table - applicable only to functions
        /// </summary>
        public string FunctionType { get; set; }
        /// <summary>
        /// Check, scalar or table preceding change (when changing) - applicable only to 
        /// functions
        /// </summary>
        public string BeforeFunctionType { get; set; }
        /// <summary>
        /// ID of affected object in scanned module, equals NULL for connected module
        /// </summary>
        public int? ObjectId { get; set; }
        /// <summary>
        /// Object schema changed or added
        /// </summary>
        public string ObjectSchema { get; set; }
        /// <summary>
        /// Object schema preceding change (when changing)
        /// </summary>
        public string BeforeSchema { get; set; }
        /// <summary>
        /// Object name changed or added
        /// </summary>
        public string ObjectName { get; set; }
        /// <summary>
        /// Object name preceding change (when changing)
        /// </summary>
        public string BeforeName { get; set; }
        /// <summary>
        /// Object definition changed or added
        /// </summary>
        public string ObjectDefinition { get; set; }
        /// <summary>
        /// Object definition preceding change (when changing)
        /// </summary>
        public string BeforeDefinition { get; set; }
        /// <summary>
        /// Object description changed or added
        /// </summary>
        public string ObjectDescription { get; set; }
        /// <summary>
        /// Date of description change or addition
        /// </summary>
        public DateTime? ObjectDescriptionDate { get; set; }
        /// <summary>
        /// Name of user who changed description
        /// </summary>
        public string ObjectDescriptionBy { get; set; }
        /// <summary>
        /// Type of operation on object's column/parameter - CU, U or D
        /// </summary>
        public string ElementChange { get; set; }
        /// <summary>
        /// Type of affected element (i.e., column, parameter, index, trigger, relationship)
        /// </summary>
        public string ElementType { get; set; }
        /// <summary>
        /// Subtype of affected element (i.e., foreign key, etc.)
        /// </summary>
        public string ElementSubtype { get; set; }
        /// <summary>
        /// ID of affected element in scanned module, equals NULL for connected module
        /// </summary>
        public int? ElementId { get; set; }
        /// <summary>
        /// Name of affected element (i.e., column, parameter, index, relationship)
        /// </summary>
        public string ElementName { get; set; }
        /// <summary>
        /// Name of affected element preceding change (when renaming)
        /// </summary>
        public string BeforeElementName { get; set; }
        /// <summary>
        /// Ordinal position of affected column/parameter
        /// </summary>
        public int? OrdinalPosition { get; set; }
        /// <summary>
        /// Ordinal position of affected column/parameter preceding change (when changing)
        /// </summary>
        public int? BeforeOrdinalPosition { get; set; }
        /// <summary>
        /// Changed or added column/parameter datatype
        /// </summary>
        public string Datatype { get; set; }
        /// <summary>
        /// Changed or added column/parameter datatype preceding change (when changing)
        /// </summary>
        public string BeforeDatatype { get; set; }
        /// <summary>
        /// Changed or added column/parameter length or precision/scale
        /// </summary>
        public string DataLength { get; set; }
        /// <summary>
        /// Changed or added column/parameter length or precision/scale preceding change (when 
        /// changing)
        /// </summary>
        public string BeforeDataLength { get; set; }
        /// <summary>
        /// Changed or added column null-ability
        /// </summary>
        public bool? Nullable { get; set; }
        /// <summary>
        /// Changed or added column null-ability preceding change (when changing)
        /// </summary>
        public bool? BeforeNullable { get; set; }
        /// <summary>
        /// Changed or added column default value
        /// </summary>
        public string DefaultValue { get; set; }
        /// <summary>
        /// Changed or added column default value preceding change (when changing)
        /// </summary>
        public string BeforeDefaultValue { get; set; }
        /// <summary>
        /// Changed or added column identity
        /// </summary>
        public bool? IsIdentity { get; set; }
        /// <summary>
        /// Changed or added column identity preceding change (when chaging)
        /// </summary>
        public bool? BeforeIsIdentity { get; set; }
        /// <summary>
        /// Changed or added column value computing
        /// </summary>
        public bool? IsComputed { get; set; }
        /// <summary>
        /// Changed or added column value computing preceding change (when chaging)
        /// </summary>
        public bool? BeforeIsComputed { get; set; }
        /// <summary>
        /// Changed or added column value computing formula
        /// </summary>
        public string ComputedFormula { get; set; }
        /// <summary>
        /// Changed or added column value computing formula preceding change (when changing)
        /// </summary>
        public string BeforeComputedFormula { get; set; }
        /// <summary>
        /// Changed or added trigger execution before object change
        /// </summary>
        public bool? Before { get; set; }
        /// <summary>
        /// Changed or added trigger execution before object change preceding change (when 
        /// changing)
        /// </summary>
        public bool? BeforeBefore { get; set; }
        /// <summary>
        /// Changed or added trigger execution after object change
        /// </summary>
        public bool? After { get; set; }
        /// <summary>
        /// Changed or added trigger execution after object change preceding change (when 
        /// changing)
        /// </summary>
        public bool? BeforeAfter { get; set; }
        /// <summary>
        /// Changed or added trigger execution instead of object change
        /// </summary>
        public bool? InsteadOf { get; set; }
        /// <summary>
        /// Changed or added trigger execution instead of object change preceding change (when 
        /// changing)
        /// </summary>
        public bool? BeforeInsteadOf { get; set; }
        /// <summary>
        /// Changed or added trigger execution on object insert
        /// </summary>
        public bool? OnInsert { get; set; }
        /// <summary>
        /// Changed or added trigger execution on object insert preceding change (when 
        /// changing)
        /// </summary>
        public bool? BeforeOnInsert { get; set; }
        /// <summary>
        /// Changed or added trigger execution on object update
        /// </summary>
        public bool? OnUpdate { get; set; }
        /// <summary>
        /// Changed or added trigger execution on object update preceding change (when 
        /// changing)
        /// </summary>
        public bool? BeforeOnUpdate { get; set; }
        /// <summary>
        /// Changed or added trigger execution on object delete
        /// </summary>
        public bool? OnDelete { get; set; }
        /// <summary>
        /// Changed or added trigger execution on object delete preceding change (when 
        /// changing)
        /// </summary>
        public bool? BeforeOnDelete { get; set; }
        /// <summary>
        /// Changed or added trigger disablement
        /// </summary>
        public bool? Disabled { get; set; }
        /// <summary>
        /// Changed or added trigger disablement preceding change (when changing)
        /// </summary>
        public bool? BeforeDisabled { get; set; }
        /// <summary>
        /// Changed or added affected element's (i.e., index, trigger, relationship) definition
        /// </summary>
        public string ElementDefinition { get; set; }
        /// <summary>
        /// Changed or added affected element's (i.e., index, trigger, relationship) definition 
        /// preceding change (when changing)
        /// </summary>
        public string BeforeElementDefinition { get; set; }
        /// <summary>
        /// Changed or added index' column being PK
        /// </summary>
        public bool? PrimaryKey { get; set; }
        /// <summary>
        /// Changed or added index' column being PK preceding change (when changing)
        /// </summary>
        public bool? BeforePrimaryKey { get; set; }
        /// <summary>
        /// Changed or added relationship's referenced table name
        /// </summary>
        public string PkTableName { get; set; }
        /// <summary>
        /// Changed or added relationship's referencing table name
        /// </summary>
        public string FkTableName { get; set; }
        /// <summary>
        /// Changed or added relationship's referenced table name preceding change (when 
        /// changing)
        /// </summary>
        public string BeforePkTableName { get; set; }
        /// <summary>
        /// Changed or added relationship's referencing table name preceding change (when 
        /// changing)
        /// </summary>
        public string BeforeFkTableName { get; set; }
        /// <summary>
        /// Changed or added relationship's referenced table schema
        /// </summary>
        public string PkTableSchema { get; set; }
        /// <summary>
        /// Changed or added relationship's referencing table schema
        /// </summary>
        public string FkTableSchema { get; set; }
        /// <summary>
        /// Changed or added relationship's referenced table schema preceding change (when 
        /// changing)
        /// </summary>
        public string BeforePkTableSchema { get; set; }
        /// <summary>
        /// Changed or added relationship's referencing table schema preceding change (when 
        /// changing)
        /// </summary>
        public string BeforeFkTableSchema { get; set; }
        /// <summary>
        /// ID of element_change_log row affecting object's column being index's column, 
        /// relationship's referenced column, and relationship's referencing column
        /// </summary>
        public int? ChildElementColumnId { get; set; }
        /// <summary>
        /// Type of operation on object's column being index's column, relationship's 
        /// referenced column, and relationship's referencing column
        /// </summary>
        public string ChildOperation { get; set; }
        /// <summary>
        /// ID of affected column
        /// </summary>
        public int? ChildColumnId { get; set; }
        /// <summary>
        /// Name of affected column
        /// </summary>
        public string ChildColumnName { get; set; }
        /// <summary>
        /// ID of affected column refering to its state preceding the change
        /// </summary>
        public int? ChildBeforeColumnId { get; set; }
        /// <summary>
        /// Name of affected column refering to its state preceding the change
        /// </summary>
        public string ChildBeforeColumnName { get; set; }
        /// <summary>
        /// Ordinal position of affected column 
        /// </summary>
        public int? ChildOrdinalPosition { get; set; }
        /// <summary>
        /// Ordinal position of affected column referring to its state preceding the change
        /// </summary>
        public int? ChildBeforeOrdinalPosition { get; set; }
        /// <summary>
        /// ID of affected relationship's referencing column
        /// </summary>
        public int? ChildColumnFkId { get; set; }
        /// <summary>
        /// ID of affected relationship's referencing column referring to its state preceding 
        /// the change
        /// </summary>
        public int? ChildBeforeColumnFkId { get; set; }
        /// <summary>
        /// Name of affected relationship's referencing column
        /// </summary>
        public string ChildColumnFkName { get; set; }
        /// <summary>
        /// Name of affected relationship's referencing column referring to its state 
        /// preceding the change
        /// </summary>
        public string ChildBeforeColumnFkName { get; set; }
        /// <summary>
        /// ID of affected relationship's referenced column
        /// </summary>
        public int? ChildColumnPkId { get; set; }
        /// <summary>
        /// ID of affected relationship's referenced column referring to its state preceding 
        /// the change
        /// </summary>
        public int? ChildBeforeColumnPkId { get; set; }
        /// <summary>
        /// Name of affected relationship's referenced column
        /// </summary>
        public string ChildColumnPkName { get; set; }
        /// <summary>
        /// Name of affected relationship's referenced column referring to its state 
        /// preceding the change
        /// </summary>
        public string ChildBeforeColumnPkName { get; set; }
        /// <summary>
        /// Changed or added parameter's mode (i.e., IN/OUT)
        /// </summary>
        public string ParameterMode { get; set; }
        /// <summary>
        /// Changed or added parameter's mode (i.e., IN/OUT) preceding the change
        /// </summary>
        public string BeforeParameterMode { get; set; }
        /// <summary>
        /// Changed or added element's (i.e., column, parameter, index, relationship) 
        /// description
        /// </summary>
        public string ElementDescription { get; set; }
        /// <summary>
        /// Date of element's (i.e., column, parameter, index, relationship) description 
        /// change or addition
        /// </summary>
        public DateTime? ElementDescriptionDate { get; set; }
        /// <summary>
        /// Name of user who changed element's (i.e., column, parameter, index, relationship) 
        /// description
        /// </summary>
        public string ElementDescriptionBy { get; set; }
        /// <summary>
        /// Date of professing change in system
        /// </summary>
        public DateTime CreationDate { get; set; }
        /// <summary>
        /// Name of user or application doing change in system
        /// </summary>
        public string CreatedBy { get; set; }

        /// <summary>
        /// Field&lt;T&gt; throws on DBNull for the non-nullable types, so object_change_id,
        /// update_date and creation_date must never be NULL; every other column may be NULL and
        /// maps to null. Each column read here must exist in the row or it throws.
        /// </summary>
        public void Initialize(DataRow dataRow)
        {
            // ObjectIdCurrent holds the object ID for a connected module, while ObjectId and
            // ElementId hold IDs only for a scanned module.
            ObjectIdCurrent = dataRow.Field<int?>("object_id_current");
            // UpdateId is null for a connected module and set for a scanned one.
            UpdateId = dataRow.Field<int?>("update_id");
            // ObjectChangeId is a required int; a NULL in this column throws instead of giving 0.
            ObjectChangeId = dataRow.Field<int>("object_change_id");
            ElementChangeId = dataRow.Field<int?>("element_change_id");
            DatabaseId = dataRow.Field<int?>("database_id");
            // UpdateDate is required; Field<DateTime> throws if the column is NULL.
            UpdateDate = dataRow.Field<DateTime>("update_date");
            ObjectChange = dataRow.Field<string>("object_change");
            ObjectType = dataRow.Field<string>("object_type");
            BeforeObjectType = dataRow.Field<string>("before_object_type");
            ObjectSubtype = dataRow.Field<string>("object_subtype");
            BeforeObjectSubtype = dataRow.Field<string>("before_object_subtype");
            FunctionType = dataRow.Field<string>("function_type");
            BeforeFunctionType = dataRow.Field<string>("before_function_type");
            ObjectId = dataRow.Field<int?>("object_id");
            ObjectSchema = dataRow.Field<string>("object_schema");
            BeforeSchema = dataRow.Field<string>("before_schema");
            ObjectName = dataRow.Field<string>("object_name");
            BeforeName = dataRow.Field<string>("before_name");
            ObjectDefinition = dataRow.Field<string>("object_definition");
            BeforeDefinition = dataRow.Field<string>("before_definition");
            ObjectDescription = dataRow.Field<string>("object_description");
            ObjectDescriptionDate = dataRow.Field<DateTime?>("object_description_date");
            ObjectDescriptionBy = dataRow.Field<string>("object_description_by");
            // ElementChange and the element_ columns are null on rows that record only an object
            // change.
            ElementChange = dataRow.Field<string>("element_change");
            ElementType = dataRow.Field<string>("element_type");
            ElementSubtype = dataRow.Field<string>("element_subtype");
            ElementId = dataRow.Field<int?>("element_id");
            ElementName = dataRow.Field<string>("element_name");
            BeforeElementName = dataRow.Field<string>("before_element_name");
            OrdinalPosition = dataRow.Field<int?>("ordinal_position");
            BeforeOrdinalPosition = dataRow.Field<int?>("before_ordinal_position");
            Datatype = dataRow.Field<string>("datatype");
            BeforeDatatype = dataRow.Field<string>("before_datatype");
            DataLength = dataRow.Field<string>("data_length");
            BeforeDataLength = dataRow.Field<string>("before_data_length");
            // The bool? columns need real boolean values in the table; an int 0/1 column throws an
            // InvalidCastException instead of converting.
            Nullable = dataRow.Field<bool?>("nullable");
            BeforeNullable = dataRow.Field<bool?>("before_nullable");
            DefaultValue = dataRow.Field<string>("default_value");
            BeforeDefaultValue = dataRow.Field<string>("before_default_value");
            IsIdentity = dataRow.Field<bool?>("is_identity");
            BeforeIsIdentity = dataRow.Field<bool?>("before_is_identity");
            IsComputed = dataRow.Field<bool?>("is_computed");
            BeforeIsComputed = dataRow.Field<bool?>("before_is_computed");
            ComputedFormula = dataRow.Field<string>("computed_formula");
            BeforeComputedFormula = dataRow.Field<string>("before_computed_formula");
            // Before, After and InsteadOf store trigger timing; each Before* property holds the
            // value preceding the change, so BeforeBefore is the earlier value of Before.
            Before = dataRow.Field<bool?>("before");
            BeforeBefore = dataRow.Field<bool?>("before_before");
            After = dataRow.Field<bool?>("after");
            BeforeAfter = dataRow.Field<bool?>("before_after");
            InsteadOf = dataRow.Field<bool?>("instead_of");
            BeforeInsteadOf = dataRow.Field<bool?>("before_instead_of");
            OnInsert = dataRow.Field<bool?>("on_insert");
            BeforeOnInsert = dataRow.Field<bool?>("before_on_insert");
            OnUpdate = dataRow.Field<bool?>("on_update");
            BeforeOnUpdate = dataRow.Field<bool?>("before_on_update");
            OnDelete = dataRow.Field<bool?>("on_delete");
            BeforeOnDelete = dataRow.Field<bool?>("before_on_delete");
            Disabled = dataRow.Field<bool?>("disabled");
            BeforeDisabled = dataRow.Field<bool?>("before_disabled");
            ElementDefinition = dataRow.Field<string>("element_definition");
            BeforeElementDefinition = dataRow.Field<string>("before_element_definition");
            PrimaryKey = dataRow.Field<bool?>("primary_key");
            BeforePrimaryKey = dataRow.Field<bool?>("before_primary_key");
            PkTableName = dataRow.Field<string>("pk_table_name");
            FkTableName = dataRow.Field<string>("fk_table_name");
            BeforePkTableName = dataRow.Field<string>("before_pk_table_name");
            BeforeFkTableName = dataRow.Field<string>("before_fk_table_name");
            PkTableSchema = dataRow.Field<string>("pk_table_schema");
            FkTableSchema = dataRow.Field<string>("fk_table_schema");
            BeforePkTableSchema = dataRow.Field<string>("before_pk_table_schema");
            BeforeFkTableSchema = dataRow.Field<string>("before_fk_table_schema");
            // The child_ columns describe one column of an index or relationship.
            ChildElementColumnId = dataRow.Field<int?>("child_element_column_id");
            ChildOperation = dataRow.Field<string>("child_operation");
            ChildColumnId = dataRow.Field<int?>("child_column_id");
            ChildColumnName = dataRow.Field<string>("child_column_name");
            ChildBeforeColumnId = dataRow.Field<int?>("child_before_column_id");
            ChildBeforeColumnName = dataRow.Field<string>("child_before_column_name");
            ChildOrdinalPosition = dataRow.Field<int?>("child_ordinal_position");
            ChildBeforeOrdinalPosition = dataRow.Field<int?>("child_before_ordinal_position");
            ChildColumnFkId = dataRow.Field<int?>("child_column_fk_id");
            ChildBeforeColumnFkId = dataRow.Field<int?>("child_before_column_fk_id");
            ChildColumnFkName = dataRow.Field<string>("child_column_fk_name");
            ChildBeforeColumnFkName = dataRow.Field<string>("child_before_column_fk_name");
            ChildColumnPkId = dataRow.Field<int?>("child_column_pk_id");
            ChildBeforeColumnPkId = dataRow.Field<int?>("child_before_column_pk_id");
            ChildColumnPkName = dataRow.Field<string>("child_column_pk_name");
            ChildBeforeColumnPkName = dataRow.Field<string>("child_before_column_pk_name");
            ParameterMode = dataRow.Field<string>("parameter_mode");
            BeforeParameterMode = dataRow.Field<string>("before_parameter_mode");
            ElementDescription = dataRow.Field<string>("element_description");
            ElementDescriptionDate = dataRow.Field<DateTime?>("element_description_date");
            ElementDescriptionBy = dataRow.Field<string>("element_description_by");
            // CreationDate is required; Field<DateTime> throws if the column is NULL.
            CreationDate = dataRow.Field<DateTime>("creation_date");
            CreatedBy = dataRow.Field<string>("created_by");
        }
    }
}
