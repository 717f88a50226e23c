/*
 * Holds one table listed for a diagram, with its database identity and schema display settings,
 * names, object type, status, source and subtype. It also carries two timestamps: the last
 * modification reported by the database system and the last synchronization. Its virtual
 * Initialize copies the reader's current row, and ErdTableWithAreaObject adds an area id by
 * overriding that method.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System;
using System.Data.Common;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Erd
{
    public class ErdTableObject : IInitializable, IStatus
    {
        public int TableId { get; set; }

        public int DatabaseId { get; set; }

        public string DatabaseType { get; set; }
        
        public string DatabaseName { get; set; }
        
        public string DatabaseClass { get; set; }
        
        public bool? DatabaseMultipleSchemas { get; set; }
        
        public bool? DatabaseShowSchema { get; set; }
        
        public bool? DatabaseShowSchemaOverride { get; set; }

        public string Schema { get; set; }

        public string Name { get; set; }
        
        public string Title { get; set; }

        public string ObjectType { get; set; }

        public string Status { get; set; }
        
        public string Source { get; set; }
        
        public string Subtype { get; set; }
        
        /// <summary>
        /// Nullable, so a table row can carry no modification or synchronization time.
        /// </summary>
        public DateTime? DbmsLastModificationDate { get; set; }

        public DateTime? SynchronizationDate { get; set; }

        /// <summary>
        /// Does nothing, which lets ErdTableWithAreaObject's reader constructor chain here
        /// implicitly, so Initialize runs only once per object.
        /// </summary>
        public ErdTableObject()
        {
        }

        public ErdTableObject(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Each alias must match the producing query. The order of reads does not matter because
        /// every property is assigned independently.
        /// </summary>
        public virtual void Initialize(DbDataReader data)
        {
            TableId = data.Field<int>("table_id");
            DatabaseId = data.Field<int>("database_id");
            DatabaseType = data.Field<string>("database_type");
            DatabaseName = data.Field<string>("database_name");
            DatabaseClass = data.Field<string>("database_class");
            DatabaseMultipleSchemas = data.Field<bool?>("database_multiple_schemas");
            DatabaseShowSchema = data.Field<bool?>("database_show_schema");
            DatabaseShowSchemaOverride = data.Field<bool?>("database_show_schema_override");
            DbmsLastModificationDate = data.Field<DateTime?>("dbms_last_modification_date");
            Schema = data.Field<string>("schema");
            Name = data.Field<string>("name");
            Title = data.Field<string>("title");
            ObjectType = data.Field<string>("object_type");
            Status = data.Field<string>("status");
            Source = data.Field<string>("source");
            Subtype = data.Field<string>("subtype");
            SynchronizationDate = data.Field<DateTime?>("synchronization_date");
        }
    }
}
