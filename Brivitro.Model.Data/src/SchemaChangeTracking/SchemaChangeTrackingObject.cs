/*
 * Holds one row of schema change history: a changed database object and, optionally, one of its
 * elements, with each attribute's current value beside its prior value. Properties are filled
 * either by hand through the empty constructor or from the current row of a DbDataReader through
 * Initialize. Each property reads a single column whose name is the snake_case form of the
 * property name, using the Field extension with the property's own type. Initialize does not move
 * or close the reader, so the caller must position it on a row first and owns it afterwards.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;
using System;
using System.Data.Common;

namespace Brivitro.Model.Data.SchemaChangeTracking
{
    /// <summary>
    /// In the debugger an instance shows as schema, object name, tree path and element name joined
    /// by dots, so rows for the same object sort and read together.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{ObjectSchema}.{ObjectName}.{Path}.{ElementName}")]
    public class SchemaChangeTrackingObject : IInitializable
    {
        /// <summary>
        /// Identifiers here are nullable except ObjectChangeId, so a row can carry an object change
        /// without any element change, database or update reference.
        /// </summary>
        public int? ObjectIdCurrent { get; set; }
        public int? UpdateId { get; set; }
        /// <summary>
        /// Declared non-nullable, like UpdateDate and CreationDate, so a manually built instance
        /// holds 0 here until it is set.
        /// </summary>
        public int ObjectChangeId { get; set; }
        public int? ElementChangeId { get; set; }
        public int? DatabaseId { get; set; }
        public DateTime UpdateDate { get; set; }
        /// <summary>
        /// The kind of change to the object as a whole, read as free text; it has no Before
        /// counterpart because it describes the change rather than the object.
        /// </summary>
        public string ObjectChange { get; set; }
        public string ObjectType { get; set; }
        /// <summary>
        /// Before-prefixed properties hold the value from prior to the change, so comparing a pair
        /// such as ObjectType with BeforeObjectType shows what changed in that attribute.
        /// </summary>
        public string BeforeObjectType { get; set; }
        public string ObjectSubtype { get; set; }
        public string BeforeObjectSubtype { get; set; }
        public string FunctionType { get; set; }
        public string BeforeFunctionType { get; set; }
        public int? ObjectId { get; set; }
        /// <summary>
        /// Schema and name are the object's identity, so a rename or move appears as ObjectSchema
        /// or ObjectName differing from BeforeSchema or BeforeName.
        /// </summary>
        public string ObjectSchema { get; set; }
        public string BeforeSchema { get; set; }
        public string ObjectName { get; set; }
        public string BeforeName { get; set; }
        public string ObjectDefinition { get; set; }
        public string BeforeDefinition { get; set; }
        /// <summary>
        /// The description with its date and author has no Before counterparts; only the current
        /// text and who set it are kept.
        /// </summary>
        public string ObjectDescription { get; set; }
        public DateTime? ObjectDescriptionDate { get; set; }
        public string ObjectDescriptionBy { get; set; }
        /// <summary>
        /// From here on the properties describe a single element of the object, which may be absent
        /// when the row records only an object-level change.
        /// </summary>
        public string ElementChange { get; set; }
        public string ElementType { get; set; }
        public string ElementSubtype { get; set; }
        public int? ElementId { get; set; }
        public string ElementName { get; set; }
        public string BeforeElementName { get; set; }
        public int? OrdinalPosition { get; set; }
        public int? BeforeOrdinalPosition { get; set; }
        public string Datatype { get; set; }
        public string BeforeDatatype { get; set; }
        /// <summary>
        /// Length is kept as a string rather than a number, so any text the source column holds is
        /// kept as read.
        /// </summary>
        public string DataLength { get; set; }
        public string BeforeDataLength { get; set; }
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
        /// Before is itself a flag name here, so under the same pairing rule its prior value
        /// becomes BeforeBefore, and After pairs with BeforeAfter.
        /// </summary>
        public bool? Before { get; set; }
        public bool? BeforeBefore { get; set; }
        public bool? After { get; set; }
        public bool? BeforeAfter { get; set; }
        public bool? InsteadOf { get; set; }
        public bool? BeforeInsteadOf { get; set; }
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
        /// Current and prior names and schemas of the two tables a key links, four of each kind, so
        /// a key that is re-pointed to another table can be seen.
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
        /// Child properties put Child first and Before second, as in ChildBeforeColumnId, unlike
        /// the Before-first pattern used elsewhere in this class.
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
        public string ParameterMode { get; set; }
        public string BeforeParameterMode { get; set; }
        public string ElementDescription { get; set; }
        public DateTime? ElementDescriptionDate { get; set; }
        public string ElementDescriptionBy { get; set; }
        /// <summary>
        /// Creation date and author are single values with no Before pair.
        /// </summary>
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public int? ParentId { get; set; }
        public int? BeforeParentId { get; set; }
        /// <summary>
        /// Path, Level and ParentId place the item in a tree, and each has a Before pair, so a move
        /// to another parent can be told apart from an edit in place.
        /// </summary>
        public string Path { get; set; }
        public string BeforePath { get; set; }
        public int? Level { get; set; }
        public int? BeforeLevel { get; set; }
        public string ItemType { get; set; }
        public string BeforeItemType { get; set; }

        /// <summary>
        /// Leaves every reference and nullable property null, ObjectChangeId at 0 and both
        /// non-nullable dates at DateTime.MinValue until set.
        /// </summary>
        public SchemaChangeTrackingObject()
        {
        }

        /// <summary>
        /// Fills the instance from the reader's current row at construction.
        /// </summary>
        public SchemaChangeTrackingObject(DbDataReader data)
        {
            // The call is virtual, so an override in a derived class runs here, before that
            // derived class's own constructor body has run.
            Initialize(data);
        }

        /// <summary>
        /// Copies the columns of the current row into the properties one by one in declaration
        /// order; an override can call this and then read extra columns.
        /// </summary>
        public virtual void Initialize(DbDataReader data)
        {
            // ObjectIdCurrent comes from its own column, separate from object_id read further
            // down.
            ObjectIdCurrent = data.Field<int?>("object_id_current");
            UpdateId = data.Field<int?>("update_id");
            // Read with a non-nullable type, as are update_date and creation_date, unlike the
            // other ids and dates.
            ObjectChangeId = data.Field<int>("object_change_id");
            ElementChangeId = data.Field<int?>("element_change_id");
            DatabaseId = data.Field<int?>("database_id");
            // UpdateDate is a plain DateTime while the description dates are DateTime? and may be
            // unset.
            UpdateDate = data.Field<DateTime>("update_date");
            ObjectChange = data.Field<string>("object_change");
            ObjectType = data.Field<string>("object_type");
            BeforeObjectType = data.Field<string>("before_object_type");
            ObjectSubtype = data.Field<string>("object_subtype");
            BeforeObjectSubtype = data.Field<string>("before_object_subtype");
            FunctionType = data.Field<string>("function_type");
            BeforeFunctionType = data.Field<string>("before_function_type");
            ObjectId = data.Field<int?>("object_id");
            ObjectSchema = data.Field<string>("object_schema");
            BeforeSchema = data.Field<string>("before_schema");
            ObjectName = data.Field<string>("object_name");
            BeforeName = data.Field<string>("before_name");
            ObjectDefinition = data.Field<string>("object_definition");
            BeforeDefinition = data.Field<string>("before_definition");
            ObjectDescription = data.Field<string>("object_description");
            ObjectDescriptionDate = data.Field<DateTime?>("object_description_date");
            ObjectDescriptionBy = data.Field<string>("object_description_by");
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
            // Flag columns are read as bool? so the property type can hold three states: true,
            // false or no value.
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
            PkTableName = data.Field<string>("pk_table_name");
            FkTableName = data.Field<string>("fk_table_name");
            BeforePkTableName = data.Field<string>("before_pk_table_name");
            BeforeFkTableName = data.Field<string>("before_fk_table_name");
            PkTableSchema = data.Field<string>("pk_table_schema");
            FkTableSchema = data.Field<string>("fk_table_schema");
            BeforePkTableSchema = data.Field<string>("before_pk_table_schema");
            BeforeFkTableSchema = data.Field<string>("before_fk_table_schema");
            // The child columns follow, read in the same order as their properties are declared.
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
            // Creation date and author close the audit fields before the tree position is read.
            CreationDate = data.Field<DateTime>("creation_date");
            CreatedBy = data.Field<string>("created_by");
            ParentId = data.Field<int?>("parent_id");
            BeforeParentId = data.Field<int?>("before_parent_id");
            Path = data.Field<string>("path");
            BeforePath = data.Field<string>("before_path");
            Level = data.Field<int?>("level");
            BeforeLevel = data.Field<int?>("before_level");
            ItemType = data.Field<string>("item_type");
            // Last column read; Initialize returns without advancing the reader, so the next row
            // needs another Read call and another Initialize or constructor call.
            BeforeItemType = data.Field<string>("before_item_type");
        }
    }
}
