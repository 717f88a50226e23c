/*
 * Represents one linked source row with the columns of the database that holds it, of the source
 * database it points to, and the number of objects that reference it. It satisfies many shared
 * metadata interfaces, several with fixed values: no schema, no external id, a constant type name
 * and the LinkedSource object type. Initialize is virtual so that subclasses can read extra
 * columns and then call it.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;
using System;
using System.Data.Common;

namespace Brivitro.Model.Data.LinkedSources
{
    public class LinkedSourceObjectWithoutDescription : IInitializable, IId, IBaseMetadata, IObjectWithToolTip, IStatus, ITitleName, ITitle, IName, IDocumentationIconConvertible
    {
        /// <summary>
        /// With no schema, the name with schema is just Name.
        /// </summary>
        public string NameWithSchema => Name;
        public string Schema => null;
        public string Name { get; set; }
        public string Source { get; set; }
        public string Status { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Example: Name "crm" with Title "CRM prod" gives "crm (CRM prod)"; a null or empty Title
        /// gives "crm".
        /// </summary>
        public string NameWithTitle => string.IsNullOrEmpty(Title) ? Name : $"{Name} ({Title})";
        public int Id { get; set; }
        /// <summary>
        /// Constant text that GetToolTip also returns.
        /// </summary>
        public string Type => "Linked Source";
        public string ModifiedBy { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreationDate { get; set; }
        public DateTime? LastModificationDate { get; set; }
        /// <summary>
        /// Converted from the shared enum on every read.
        /// </summary>
        public string ObjectType => SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.LinkedSource);
        public string ExternalId => null;

        /// <summary>
        /// Filled from the database_host column.
        /// </summary>
        public string Host { get; set; }
        public int DatabaseId { get; set; }
        public string DatabaseType { get; set; }
        public string DatabaseTitle { get; set; }
        public string DatabaseClass { get; set; }
        public bool? DatabaseMultipleSchemas { get; set; }
        /// <summary>
        /// Filled from database_show_schema; like DatabaseShowSchemaOverride it is nullable, so it
        /// has three states.
        /// </summary>
        public bool? DatabaseDatabaseShowSchema { get; set; }
        public bool? DatabaseShowSchemaOverride { get; set; }
        public string DatabaseName { get; set; }
        /// <summary>
        /// The Source* fields come from source_database_* columns, apart from the Database* fields
        /// read from database_* columns.
        /// </summary>
        public int? SourceDatabaseId { get; set; }
        public string SourceDatabaseTitle { get; set; }
        public string SourceDatabaseType { get; set; }
        public string SourceDatabaseClass { get; set; }
        public string SqlDialect { get; set; }
        public string ConnectionDetails { get; set; }
        public string DefaultSchema { get; set; }
        public string SourceDatabaseSqlDialect { get; set; }
        /// <summary>
        /// Filled from the linked_objects_count column.
        /// </summary>
        public int ReferencingCount { get; set; }

        public LinkedSourceObjectWithoutDescription() { }

        public LinkedSourceObjectWithoutDescription(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Every property with a setter in this class is assigned here, each from its own column.
        /// </summary>
        public virtual void Initialize(DbDataReader data)
        {
            Name = data.Field<string>("name");
            Title = data.Field<string>("title");
            Id = data.Field<int>("linked_source_id");
            Source = data.Field<string>("source");
            Status = data.Field<string>("status");
            SqlDialect = data.Field<string>("sql_dialect");
            DefaultSchema = data.Field<string>("default_schema");
            ConnectionDetails = data.Field<string>("connection_details");
            ModifiedBy = data.Field<string>("modified_by");
            CreationDate = data.Field<DateTime?>("creation_date");
            CreatedBy = data.Field<string>("created_by");
            LastModificationDate = data.Field<DateTime?>("last_modification_date");
            DatabaseId = data.Field<int>("database_id");
            DatabaseType = data.Field<string>("database_type");
            DatabaseTitle = data.Field<string>("database_title");
            DatabaseClass = data.Field<string>("database_class");
            DatabaseMultipleSchemas = data.Field<bool?>("database_multiple_schemas");
            DatabaseDatabaseShowSchema = data.Field<bool?>("database_show_schema");
            DatabaseShowSchemaOverride = data.Field<bool?>("database_show_schema_override");
            DatabaseName = data.Field<string>("database_name");
            Host = data.Field<string>("database_host");
            SourceDatabaseId = data.Field<int?>("source_database_id");
            SourceDatabaseTitle = data.Field<string>("source_database_title");
            SourceDatabaseClass = data.Field<string>("source_database_class");
            SourceDatabaseType = data.Field<string>("source_database_type");
            SourceDatabaseSqlDialect = data.Field<string>("source_database_sql_dialect");
            ReferencingCount = data.Field<int>("linked_objects_count"); 
        }

        /// <summary>
        /// Always the constant Type text.
        /// </summary>
        public string GetToolTip() => Type;
    }
}
