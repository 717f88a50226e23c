/*
 * Maps one Snowflake stream row from a DbDataReader into the shared object record. Type and
 * Subtype are fixed to the table type with a stream subtype. The constructor stores the custom
 * field list, then Initialize reads the row's columns and ends with the parameterless base
 * initialization.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Model.Data.Object
{
    /// <summary>
    /// Snowflake stream entry that also keeps its source object and base tables.
    /// </summary>
    public class ObjectSynchronizationObjectForSnowflakeStreams : ObjectSynchronizationObject
    {
        /// <summary>
        /// Computed once and shared by all instances, since no row changes them.
        /// </summary>
        private static readonly string type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table);
        private static readonly string subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table, SharedObjectSubtypeEnum.ObjectSubtype.Stream);

        public string SourceObjectName { get; set; }
        public string SourceObjectType { get; set; }
        public string SourceTables { get; set; }
        #region ------ CONSTRUCTOR --------
        public ObjectSynchronizationObjectForSnowflakeStreams(DbDataReader data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            // Set before Initialize so it is already present when the base initialization runs.
            this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            this.Initialize(data);
        }
        #endregion

        #region Initializing
        public override void Initialize(DbDataReader data)
        {
            this.Name = data.Field<string>("name");
            this.Schema = data.Field<string>("schema_name");
            this.DatabaseName = data.Field<string>("database_name");

            this.Type = type;
            this.Subtype = subtype;

            // When created_on is missing or cannot be parsed, CreateDate stays unset.
            if (data.HasColumn("created_on") && DateTime.TryParse(data.Field<string>("created_on"), out var tempDate))
            {
                // A date that parses but falls before 1753-01-01, such as "0001-01-01", is stored
                // as null.
                CreateDate = ObjectSynchronizationObject.CheckMinimumDateTime(tempDate);
            }

            this.Description = data.Field<string>("comment");
            // table_name gives the source object, while Name holds the stream's own name.
            this.SourceObjectName = data.Field<string>("table_name");
            this.SourceObjectType = data.Field<string>("source_type");
            // base_tables is kept as the raw text from the row.
            this.SourceTables = data.Field<string>("base_tables");

            // The parameterless overload is used, so the standard column mapping of the reader
            // overload is skipped.
            base.Initialize();
        }
        #endregion
    }
}
