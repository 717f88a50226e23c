/*
 * Looks up the stored id of a procedure, table, column, relation or unique constraint from its
 * identifying values, for use during synchronization. Unlike the Select classes, each method names
 * its command group explicitly, such as "Synchronization.Tables.Columns", alongside the current
 * method. Single lookups return a nullable int. The overloads taking ObjectNameSchemaId unpack it
 * and pass a null object type.
 */
using Brivitro.Data.Base.Commands.Parameters;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Common
{
    public class IdCommands<ConnectionType> : CommandsBase<ConnectionType>
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Returns the int? from ExecuteScalarManaged; the transaction has no default here, unlike
        /// the other lookups.
        /// </summary>
        public int? GetProcedureId(string name, string schema, int databaseId, string objectType,
            DbTransaction transaction)
        {
            return GetCommand("Synchronization.Procedures.Procedures",
                    MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("name", name)
                .AddParameter("schema", schema)
                .AddParameter("database_id", databaseId)
                .AddParameter("object_type", objectType)
                .ExecuteScalarManaged<int?>();
        }

        /// <summary>
        /// Uses BaseName, BaseSchema and BaseId from the item and leaves the object type null.
        /// </summary>
        public int? GetProcedureId(ObjectNameSchemaId item, DbTransaction transaction = null)
            => GetProcedureId(item.BaseName, item.BaseSchema, item.BaseId, null, transaction);

        public int? GetTableId(string name, string schema, int databaseId, string objectType = null, DbTransaction transaction = null)
        {
            return GetCommand("Synchronization.Tables.Tables", MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("name", name)
                .AddParameter("schema", schema)
                .AddParameter("database_id", databaseId)
                .AddParameter("object_type", objectType)
                .ExecuteScalarManaged<int?>();
        }

        /// <summary>
        /// Same unpacking as the procedure overload, again with a null object type.
        /// </summary>
        public int? GetTableId(ObjectNameSchemaId item, DbTransaction transaction = null)
            => GetTableId(item.BaseName, item.BaseSchema, item.BaseId, null, transaction);

        /// <summary>
        /// Matches on database name and host rather than a database id and returns every table_id
        /// value the query yields, so more than one id, or none, can come back.
        /// </summary>
        public List<int?> GetTableIdFromDatabaseByDatabaseName(string name, string schema, string databaseName, 
            string databaseHost, string objectType = null, DbTransaction transaction = null)
        {
            return GetCommand("Synchronization.Tables.Tables", MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("name", name)
                .AddParameter("schema", schema)
                .AddParameter("database_name", databaseName)
                .AddParameter("database_host", databaseHost)
                .AddParameter("object_type", objectType)
                .ExecuteForValues<int?>("table_id");
        }

        /// <summary>
        /// parent_id is nullable; the overload below, which takes no parent, passes null for it.
        /// </summary>
        public int? GetColumnId(string name, int tableId, int? parentId, DbTransaction transaction = null)
        {
            return GetCommand("Synchronization.Tables.Columns",
                    MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("name", name)
                .AddParameter("table_id", tableId)
                .AddParameter("parent_id", parentId)
                .ExecuteScalarManaged<int?>();
        }

        public int? GetColumnId(string name, int tableId, DbTransaction transaction = null)
            => GetColumnId(name, tableId, null, transaction);

        /// <summary>
        /// A relation is found by its name plus both table ids, with the primary-key side bound as
        /// table_pk_id and the foreign-key side as table_fk_id; swapping the two arguments would
        /// look up a different relation.
        /// </summary>
        public int? GetRelationId(string name, int pkTableId, int fkTableId, DbTransaction transaction = null)
        {
            return GetCommand("Synchronization.Tables.Relations.Relations",
                    MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("name", name)
                .AddParameter("table_pk_id", pkTableId)
                .AddParameter("table_fk_id", fkTableId)
                .ExecuteScalarManaged<int?>();
        }


        /// <summary>
        /// Runs from the constraints group with the name and the table id.
        /// </summary>
        public int? GetUniqueConstraintId(string name, int tableId, DbTransaction transaction = null)
        {
            return GetCommand("Synchronization.Tables.Constraints.Constraints",
                    MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("name", name)
                .AddParameter("table_id", tableId)
                .ExecuteScalarManaged<int?>();
        }

      /// <summary>
      /// Shares the columns group with GetColumnId but finds the parent from the table id, the
      /// column path and the column name.
      /// </summary>
      public int? GetColumnParentId(int tableId, string columnPath, string columnName, DbTransaction transaction = null)
        {
            return GetCommand("Synchronization.Tables.Columns",
                    MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("table_id", tableId)
                .AddParameter("path", columnPath)
                .AddParameter("name", columnName)
                .ExecuteScalarManaged<int?>();
        }

        /// <summary>
        /// The prefix is passed straight to the base; the lookups above each name their own group.
        /// </summary>
        public IdCommands(
            ConfigurationDataBase configurationData,
            string commandsPrefix)
            : base(configurationData, commandsPrefix)
        {
        }
    }
}
