/*
 * Turns one row of a column-lineage query result into a flat object with one side for inflow and
 * one for outflow, plus the processor id. Each side carries its column, its containing object and
 * its database, read by snake_case column name. Optional text value fields follow. The reader must
 * already be on a row (after a successful Read) when Initialize runs, either through the
 * DbDataReader constructor or by calling it directly on an instance made with the empty
 * constructor.
 */
using Brivitro.Helpers.Extensions;
using System.Data.Common;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.DataLineage
{
    /// <summary>
    /// Implements IInitializable so code that works with that interface can fill instances from a
    /// reader without knowing this type's columns.
    /// </summary>
    public class ColumnDataLineageResult : IInitializable
    {
        /// <summary>
        /// Shared by both sides of the row: one processor value links the inflow column to the
        /// outflow column.
        /// </summary>
        public int ProcessorId { get; set; }
        
        /// <summary>
        /// The inflow properties are grouped in the same order as the outflow ones below: column,
        /// then id and schema display flags, then object kind and identity, then schema and name,
        /// then database.
        /// </summary>
        public int InflowColumnId { get; set; }
        public string InflowColumnType { get; set; }
        public string InflowColumnName { get; set; }
        public string InflowColumnPath { get; set; }
        public string InflowColumnTitle { get; set; }
        
        public int InflowId { get; set; }
        public bool InflowObjectShowSchema { get; set; }
        /// <summary>
        /// Nullable, unlike InflowObjectShowSchema, so "no override" (null) stays distinct from an
        /// explicit false; callers can tell whether the plain flag should apply.
        /// </summary>
        public bool? InflowObjectShowSchemaOverride { get; set; }

        public string InflowObjectType { get; set; }
        public string InflowObjectSubtype { get; set; }
        public int InflowObjectId { get; set; }

        public string InflowObjectSchema { get; set; }
        public string InflowObjectName { get; set; }
        public string InflowObjectSource { get; set; }

        public string InflowDatabaseTitle { get; set; }
        public int InflowDatabaseId { get; set; }
        public string InflowDatabaseType { get; set; }

        public int OutflowColumnId { get; set; }
        public string OutflowColumnType { get; set; }
        public string OutflowColumnName { get; set; }
        public string OutflowColumnPath { get; set; }
        public string OutflowColumnTitle { get; set; }

        public int OutflowId { get; set; }
        public bool OutflowObjectShowSchema { get; set; }
        public bool? OutflowObjectShowSchemaOverride { get; set; }

        public string OutflowObjectType { get; set; }
        public string OutflowObjectSubtype { get; set; }
        public int OutflowObjectId { get; set; }

        public string OutflowObjectSchema { get; set; }
        public string OutflowObjectName { get; set; }
        public string OutflowObjectSource { get; set; }

        public string OutflowDatabaseTitle { get; set; }
        public int OutflowDatabaseId { get; set; }
        public string OutflowDatabaseType { get; set; }
        
        /// <summary>
        /// These four text properties are nullable strings, while the other string properties are
        /// not marked nullable.
        /// </summary>
        public string? InflowTextValueType { get; set; }
        public string? OutflowTextValueType { get; set; }
        public string? InflowTextValue { get; set; }
        public string? OutflowTextValue { get; set; }
        /// <summary>
        /// Leaves every property at its default (0, false, null) so callers can fill it by hand or
        /// call Initialize later.
        /// </summary>
        public ColumnDataLineageResult()
        {
        }

        /// <summary>
        /// Fills the instance from the reader's current row at once; the reader must already point
        /// at a valid row.
        /// </summary>
        public ColumnDataLineageResult(DbDataReader data)
        {
            this.Initialize(data);
        }

        /// <summary>
        /// Copies each column by name through the Field extension, so the column names and their
        /// types here must match what the lineage query returns. For example, inflow_column_id must
        /// be readable as int and inflow_object_show_schema_override as a nullable bool.
        /// </summary>
        public void Initialize(DbDataReader data)
        {
            // Read first because it is the one value that belongs to neither side.
            this.ProcessorId = data.Field<int>("processor_id");
            
            this.InflowColumnId = data.Field<int>("inflow_column_id");
            this.InflowColumnType = data.Field<string>("inflow_column_type");
            this.InflowColumnName = data.Field<string>("inflow_column_name");
            this.InflowColumnPath = data.Field<string>("inflow_column_path");
            this.InflowColumnTitle = data.Field<string>("inflow_column_title");
            
            this.InflowId = data.Field<int>("inflow_id");
            this.InflowObjectShowSchema = data.Field<bool>("inflow_object_show_schema");
            // Read as bool? so a database NULL can be kept as null rather than forced to a bool.
            this.InflowObjectShowSchemaOverride = data.Field<bool?>("inflow_object_show_schema_override");

            this.InflowObjectType = data.Field<string>("inflow_object_type");
            this.InflowObjectSubtype = data.Field<string>("inflow_object_subtype");
            this.InflowObjectId = data.Field<int>("inflow_object_id");

            this.InflowObjectSchema = data.Field<string>("inflow_object_schema");
            this.InflowObjectName = data.Field<string>("inflow_object_name");
            this.InflowObjectSource = data.Field<string>("inflow_object_source");

            this.InflowDatabaseTitle = data.Field<string>("inflow_database_title");
            this.InflowDatabaseId = data.Field<int>("inflow_database_id");
            this.InflowDatabaseType = data.Field<string>("inflow_database_type");

            this.OutflowColumnId = data.Field<int>("outflow_column_id");
            this.OutflowColumnType = data.Field<string>("outflow_column_type");
            this.OutflowColumnName = data.Field<string>("outflow_column_name");
            this.OutflowColumnPath = data.Field<string>("outflow_column_path");
            this.OutflowColumnTitle = data.Field<string>("outflow_column_title");
            
            this.OutflowId = data.Field<int>("outflow_id");
            this.OutflowObjectShowSchema = data.Field<bool>("outflow_object_show_schema");
            this.OutflowObjectShowSchemaOverride = data.Field<bool?>("outflow_object_show_schema_override");

            this.OutflowObjectType = data.Field<string>("outflow_object_type");
            this.OutflowObjectSubtype = data.Field<string>("outflow_object_subtype");
            this.OutflowObjectId = data.Field<int>("outflow_object_id");

            this.OutflowObjectSchema = data.Field<string>("outflow_object_schema");
            this.OutflowObjectName = data.Field<string>("outflow_object_name");
            this.OutflowObjectSource = data.Field<string>("outflow_object_source");

            this.OutflowDatabaseTitle = data.Field<string>("outflow_database_title");
            this.OutflowDatabaseId = data.Field<int>("outflow_database_id");
            this.OutflowDatabaseType = data.Field<string>("outflow_database_type");
            
            // The two value-type fields come before the two values themselves, the same pairing
            // used in the property declarations.
            this.InflowTextValueType = data.Field<string>("inflow_text_value_type");
            this.OutflowTextValueType = data.Field<string>("outflow_text_value_type");
            this.InflowTextValue = data.Field<string>("inflow_text_value");
            this.OutflowTextValue = data.Field<string>("outflow_text_value");
        }
    }
}
