/*
 * Column metadata used during synchronization, filled from one of several sources: a DbDataReader
 * row, a Cassandra driver Row, a string dictionary for Athena, or an existing ColumnObject. Each
 * source has its own initializer, and all of them read the same snake_case field names. The
 * reader-based paths pass the reader on to the CustomFieldsData base, so ObjectsToLoadCustomFields
 * is set before they run. Cassandra-family databases take a separate reader path that derives
 * Nullable differently, and Clone returns a shallow copy.
 */
using Brivitro.Model.Extensions;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using Cassandra;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Tables.Columns
{
    public class ColumnSynchronizationObject : CustomFieldsData, IInitializable
    {
        public string DatabaseName { get; set; }
        public string TableName { get; set; }
        public string TableSchema { get; set; }

        public string Name { get; set; }
        public int? Position { get; set; }
        public string Datatype { get; set; }
        public string Description { get; set; }
        public string ConstraintType { get; set; }
        public bool Nullable { get; set; }
        public string DefaultValue { get; set; }
        public bool IsIdentity { get; set; }
        public bool IsComputed { get; set; }
        public string ComputedFormula { get; set; }
        public string DataLength { get; set; }
        public string ExternalId { get; set; }
        public string TableExternalId { get; set; }
        public string ParentExternalId { get; set; }
        public string Path { get; set; }
        public string Type { get; set; }
        public string ObjectObjectType { get; set; }
        public string Title { get; set; }
        public string TableType { get; set; }
        /// <summary>
        /// Stays 1 unless a caller sets it, because none of the initializers here assign it.
        /// </summary>
        public int Level { get; set; } = 1;

        public ColumnSynchronizationObject()
        {
            Initialize();
        }

        public ColumnSynchronizationObject(DbDataReader data,
            IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, SharedDatabaseTypeEnum.DatabaseType? databaseType)
        {
            // Assigned before initialization, so the custom-field list is already in place when
            // the reader is handed to the base initializer.
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;

            // Cassandra and CosmosDbCassandra use InitializeForCassandra. Every other value,
            // including a null database type, uses the standard reader initializer.
            if (databaseType == SharedDatabaseTypeEnum.DatabaseType.Cassandra || databaseType == SharedDatabaseTypeEnum.DatabaseType.CosmosDbCassandra)
            {
                InitializeForCassandra(data);
            }
            else
            {
                Initialize(data);
            }
        }

        public ColumnSynchronizationObject(Row data)
        {
            Initialize(data);
        }
        
        public ColumnSynchronizationObject(Dictionary<string, string> data)
        {
            InitializeForAthena(data);
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public ColumnSynchronizationObject(DbDataReader data,
            IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(data);
        }

        /// <summary>
        /// Copies column details from an existing ColumnObject and does not touch the base
        /// custom-field data. A primary key becomes ConstraintType "P", and anything else becomes
        /// null.
        /// </summary>
        public ColumnSynchronizationObject(string databaseName, string tableSchema, string tableName,
            ColumnObject columnObject)
        {
            DatabaseName = databaseName;
            TableSchema = tableSchema;
            TableName = tableName;

            Name = columnObject.Name;
            Position = columnObject.OrdinalPosition;
            Datatype = columnObject.Datatype;
            Description = columnObject.Description;
            if (columnObject.PrimaryKey)
                ConstraintType = "P";
            else
                ConstraintType = null;
            Nullable = columnObject.Nullable;
            DefaultValue = columnObject.DefaultValue;
            IsIdentity = columnObject.IsIdentity;
            IsComputed = columnObject.IsComputed;
            ComputedFormula = columnObject.ComputedFormula;
            DataLength = columnObject.DataLength;
        }

        /// <summary>
        /// Reads one row by snake_case field name, where nullable is stored as an integer and only
        /// 1 means true. The base initializer runs last and receives the same reader.
        /// </summary>
        public override void Initialize(DbDataReader data)
        {
            DatabaseName = data.Field<string>("database_name");
            TableName = data.Field<string>("table_name");
            TableSchema = data.Field<string>("table_schema");

            Name = data.Field<string>("name");
            Position = data.Field<int?>("position");
            Datatype = data.Field<string>("datatype");
            Description = data.Field<string>("description");
            ConstraintType = data.Field<string>("constraint_type");
            Nullable = data.Field<int>("nullable") == 1;
            DefaultValue = data.Field<string>("default_value");
            IsIdentity = data.Field<bool>("is_identity");
            IsComputed = data.Field<bool>("is_computed");
            ComputedFormula = data.Field<string>("computed_formula");
            DataLength = data.Field<string>("data_length");
            base.Initialize(data);
        }

        /// <summary>
        /// Fills fields from a string dictionary, and a missing key throws KeyNotFoundException.
        /// Convert.ToInt32 turns a null position or nullable into 0 and throws FormatException on
        /// non-numeric text. TableSchema is set to an empty string, while constraint, identity and
        /// computed fields keep their defaults.
        /// </summary>
        public void InitializeForAthena(Dictionary<string, string> data)
        {
            DatabaseName = data["database_name"];
            TableName = data["table_name"];
            Name = data["name"];
            Position = Convert.ToInt32(data["position"]);
            Description = data["description"];
            Nullable = Convert.ToInt32(data["nullable"]) == 1;
            DefaultValue = data["default_value"];
            TableSchema = string.Empty;
        
            // The pattern is unanchored and matches "row(" followed by any text up to a closing
            // parenthesis anywhere in the type. So "row(a int, b varchar)" and "array(row(x int))"
            // both become "struct", while "varchar" is kept as it is.
            var regex = new Regex("row\\((.*?\\))");
            Datatype = regex.IsMatch(data["datatype"]) ? "struct"  : data["datatype"];
            
            base.Initialize();
        }
        
        /// <summary>
        /// Uses the same mapping as the reader initializer but reads from a Cassandra driver Row.
        /// The row is not passed to the base, so the base's parameterless Initialize runs instead.
        /// </summary>
        public void Initialize(Row data)
        {
            DatabaseName = data.Field<string>("database_name");
            TableName = data.Field<string>("table_name");
            TableSchema = data.Field<string>("table_schema");

            Name = data.Field<string>("name");
            Position = data.Field<int?>("position");
            Datatype = data.Field<string>("datatype");
            Description = data.Field<string>("description");
            ConstraintType = data.Field<string>("constraint_type");
            Nullable = data.Field<int>("nullable") == 1;
            DefaultValue = data.Field<string>("default_value");
            IsIdentity = data.Field<bool>("is_identity");
            IsComputed = data.Field<bool>("is_computed");
            ComputedFormula = data.Field<string>("computed_formula");
            DataLength = data.Field<string>("data_length");
            base.Initialize();
        }

        public void InitializeForCassandra(DbDataReader data)
        {
            DatabaseName = data.Field<string>("database_name");
            TableName = data.Field<string>("table_name");
            TableSchema = data.Field<string>("table_schema");

            Name = data.Field<string>("name");
            Position = data.Field<int?>("position");
            Datatype = data.Field<string>("datatype");
            Description = data.Field<string>("description");
            ConstraintType = data.Field<string>("constraint_type");
            // Nullable comes from the constraint_type text rather than a nullable field. Only
            // "regular" gives true, so "partition_key" or a null value gives false.
            Nullable = data.Field<string>("constraint_type") == "regular" ? true : false;
            DefaultValue = data.Field<string>("default_value");
            IsIdentity = data.Field<bool>("is_identity");
            IsComputed = data.Field<bool>("is_computed");
            ComputedFormula = data.Field<string>("computed_formula");
            DataLength = data.Field<string>("data_length");
            base.Initialize(data);
        }

        /// <summary>
        /// A null, empty or whitespace-only Type falls back to "COLUMN"; any other value is
        /// returned unchanged.
        /// </summary>
        public string GetItemTypeForSynchronization()
        {
            if (string.IsNullOrWhiteSpace(Type)) return "COLUMN";
            return Type;
        }

        public ColumnSynchronizationObject Clone()
        {
            // MemberwiseClone is shallow: strings and value fields are copied, but reference-typed
            // members such as ObjectsToLoadCustomFields point to the same instances in both
            // objects.
            return (ColumnSynchronizationObject)MemberwiseClone();
        }
    }
}
