/*
 * Builds and runs parameterized non-query commands that add and remove ignored-object entries,
 * clear the exists flags of tables and procedures, and mark objects as synchronized. Each
 * single-item method passes its own reflected method to GetCommand to get its command, then
 * attaches parameters and executes it. Each array method passes its single-item counterpart, the
 * items and the caller's optional transaction to RunTransactionally.
 */
using System;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Commands.Parameters.Types.Enums;
using Brivitro.Data.Base.Interfaces.Manipulation.Objects;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Objects
{
	/// <summary>
	/// The connection type must derive from DbConnection and have a parameterless constructor. The
	/// base constructor receives the configuration and "Manipulation.Objects".
	/// </summary>
	public class ObjectsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IObjectsCommands
		where ConnectionType : DbConnection, new()
	{
		#region Initialization

		public ObjectsCommandsBase(ConfigurationDataBase configurationData, string connectionString)
			: base(configurationData, "Manipulation.Objects") { }

		#endregion Initialization
		#region Ignored Objects
		public void DeleteIgnoredObjects(IgnoredObject[] items, DbTransaction transaction = null)
		{
			// DeleteIgnoredObject is the per-item operation, and the caller's transaction goes
			// along unchanged, which may be null.
			RunTransactionally<IgnoredObject>(DeleteIgnoredObject, items, transaction);
		}

		public void DeleteIgnoredObject(IgnoredObject item, DbTransaction transaction = null)
		{
			DbCommand command = GetCommand(MethodBase.GetCurrentMethod(), transaction: transaction);
			// An ignored object is matched by four values: database id, schema, name and object
			// type. Insert sends the same four.
			command.AddParameter("database_id", item.DatabaseId)
				.AddParameter("schema", item.Schema)
				.AddParameter("name", item.Name)
				.AddParameter("object_type", item.ObjectType)
				.ExecuteNonQueryManaged();
		}

		public void InsertIgnoredObjects(IgnoredObject[] items, DbTransaction transaction = null)
		{
			RunTransactionally<IgnoredObject>(InsertIgnoredObject, items, transaction);
		}

		public void InsertIgnoredObject(IgnoredObject item, DbTransaction transaction = null)
		{
			DbCommand command = GetCommand(MethodBase.GetCurrentMethod(), transaction: transaction);
			// GetUserName is called once for created_by and again for modified_by, so both audit
			// values hold the current login name.
			command.AddParameter("database_id", item.DatabaseId)
				.AddParameter("schema", item.Schema)
				.AddParameter("name", item.Name)
				.AddParameter("object_type", item.ObjectType)
				.AddParameter("created_by", LoginStrategy.GetUserName())
				.AddParameter("modified_by", LoginStrategy.GetUserName())
				.ExecuteNonQueryManaged();
		}

		#endregion Ignored Objects
		#region Exists Flag
		public void ClearExistsFlag(int databaseId, DbTransaction transaction = null)
		{
			// RunTransactionally supplies internalTransaction, and the lambda passes it to both
			// clears so they share it. Tables are cleared before procedures.
			RunTransactionally((internalTransaction) =>
			{
				ClearTablesExistsFlag(databaseId, internalTransaction);
				ClearProceduresExistsFlag(databaseId, internalTransaction);
			}, transaction);
		}

		public void ClearTablesExistsFlag(int databaseId, DbTransaction transaction = null)
		{
			// Only database_id scopes this clear, and modified_by records who ran it.
			DbCommand command = GetCommand(MethodBase.GetCurrentMethod(), transaction: transaction);
			command.AddParameter("database_id", databaseId)
				.AddParameter("modified_by", LoginStrategy.GetUserName())
				.ExecuteNonQueryManaged();
		}


		public void ClearProceduresExistsFlag(int databaseId, DbTransaction transaction = null)
		{
			DbCommand command = GetCommand(MethodBase.GetCurrentMethod(), transaction: transaction);
			command.AddParameter("database_id", databaseId)
				.AddParameter("modified_by", LoginStrategy.GetUserName())
				.ExecuteNonQueryManaged();
		}
		#endregion Exists Flag
		#region Set Objects Synchronized

		public void SetObjectsSynchronized(ObjectIdType[] items, DbTransaction transaction = null)
		{
			RunTransactionally<ObjectIdType>(SetObjectSynchronized, items, transaction);
		}

		public void SetObjectSynchronized(ObjectIdType item, DbTransaction transaction = null)
		{
			// Only the Table and Procedure types lead to a command. Any other type fails both
			// checks, so nothing runs and no error is raised.
			if (DbObject.IsDbObjectType(item.Type, DbObject.ObjectType.Table))
				SetTableObjectSynchronized(item, transaction);
			else if (DbObject.IsDbObjectType(item.Type, DbObject.ObjectType.Procedure))
				SetProcedureObjectSynchronized(item, transaction);
		}

		public void SetTableObjectSynchronized(ObjectIdType item, DbTransaction transaction = null)
		{
			DbCommand command = GetCommand(MethodBase.GetCurrentMethod(), transaction: transaction);
			// The item is cast to ObjectId to read BaseId, which is sent as object_id. Server time
			// and synchronized_by come from the item.
			command.AddParameter("object_id", ((ObjectId)item).BaseId)
				.AddParameter("server_time", item.ServerTime)
				.AddParameter("synchronized_by", item.SynchronizedBy)
				.AddParameter("modified_by", LoginStrategy.GetUserName())
				.ExecuteNonQueryManaged();
		}

		public void SetProcedureObjectSynchronized(ObjectIdType item, DbTransaction transaction = null)
		{
			DbCommand command = GetCommand(MethodBase.GetCurrentMethod(), transaction: transaction);
			// The parameters match the table variant. Only the command, chosen through this
			// method's identity, differs.
			command.AddParameter("object_id", ((ObjectId)item).BaseId)
				.AddParameter("server_time", item.ServerTime)
				.AddParameter("synchronized_by", item.SynchronizedBy)
				.AddParameter("modified_by", LoginStrategy.GetUserName())
				.ExecuteNonQueryManaged();
		}
		#endregion Set Objects Synchronized
	}
}
