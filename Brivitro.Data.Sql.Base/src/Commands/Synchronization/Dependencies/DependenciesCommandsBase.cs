/*
 * Reconciles the stored object dependencies of one database with a supplied list, all inside one
 * transaction. SynchronizeDependencies first flags the existing rows, unless the database was just
 * added. It then updates or inserts each supplied item through SynchronizeDependency, marks rows
 * as deleted, deletes the rows that the delete queries return, and finally fills in missing
 * referenced types. Each private helper runs the command that GetCommand resolves from the calling
 * method, binds its parameters (often the current user name), and uses the transaction passed down
 * from the entry method.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Commands.Results;
using Brivitro.Data.Base.Commands.Results.Base;
using Brivitro.Data.Base.Interfaces.Synchronization.Dependencies;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Actions;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Log;

namespace Brivitro.Data.Sql.Base.Commands.Synchronization.Dependencies
{
	/// <summary>
	/// The constraint on ConnectionType requires a DbConnection with a parameterless constructor,
	/// so the base class can create connections of that type.
	/// </summary>
	public class DependenciesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IDependenciesCommands where ConnectionType : DbConnection, new()
	{
		public DependenciesCommandsBase(ConfigurationDataBase configurationData, string connectionString) :
			base(configurationData, "Synchronization.Dependencies")
		{
		}

		public List<ValueWithDataArrayResult<int, string>> SynchronizeDependencies(string host, string databaseName,
			bool canReadExternalDependencies, DependencyForSynchronization[] items, bool isDbAdded, DbTransaction transaction = null)
		{
			// The whole synchronization shares one transaction: the caller's when one is given,
			// otherwise the one RunTransactionally provides.
			return RunTransactionally(internalTransacton =>
			{
				// A database flagged as newly added skips this step, so no existing rows are
				// flagged before items are written.
				if (!isDbAdded)
				{
					// canReadExternalDependencies chooses the scope of the status, delete-marking
					// and delete-query steps: the full set of commands, or the Internal variants
					// that also take the host.
					if (canReadExternalDependencies)
						SetDependenciesSynchronizationStatus(host, databaseName, internalTransacton);
					else
						SetInternalDependenciesSynchronizationStatus(host, databaseName, internalTransacton);
				}
				// With null or empty items the method returns an empty list after the status step,
				// so no rows are marked deleted, removed or retyped.
				if (items != null && items.Length > 0)
				{
					// Each item passes through SynchronizeDependency on the shared transaction,
					// giving one result per item.
					var result = RunTransactionallyForListResult(internalTransacton,
						new FuncData<DependencyForSynchronization, ValueWithDataArrayResult<int, string>>(SynchronizeDependency, items));

					// Delete marking runs only after every item has been updated or inserted, so
					// the marking commands see the rows written above.
					if (canReadExternalDependencies)
						SetDependenciesAsDeleted(host, databaseName, internalTransacton);
					else
						SetInternalDependenciesAsDeleted(host, databaseName, internalTransacton);
					// The internal query also filters by host. The external one filters only by
					// database name.
					var dependenciesToDelete = canReadExternalDependencies
						? GetDepedenciesToDelete(databaseName, internalTransacton)
						: GetInternalDepedenciesToDelete(databaseName, host, internalTransacton);
					// An explicit delegate variable selects the RunTransactionally overload that
					// applies an action to every element of an array.
					Action<ValueResult<int>, DbTransaction> deleteDependency = DeleteDependency;
					RunTransactionally(deleteDependency, dependenciesToDelete.ToArray(), internalTransacton);

					// This runs last, so rows inserted above with no resolved dependency type are
					// included in the pass.
					UpdateDependenciesWithoutReferencedType(databaseName, internalTransacton);

					return result;
				}
				return new List<ValueWithDataArrayResult<int, string>>();
			}, transaction);
		}

		private int? GetDatabaseId(string databaseName, string server, DbTransaction transaction)
		{
			// Returns null when the command yields no value, which SynchronizeDependency treats as
			// "referenced database unknown".
			return GetCommand(MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("database_name", databaseName)
				.AddParameter("server", server)
				.ExecuteScalarManaged<int?>();
		}

		/// <summary>
		/// The eight name parts (server, database, schema and name of both objects) form the key
		/// that identifies an existing dependency row. Null means the dependency is new.
		/// </summary>
		private int? GetDependencyId(DependencyForSynchronization item, DbTransaction transaction)
		{
			return GetCommand(MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("referencing_server", item.ReferencingObject.Server)
				.AddParameter("referencing_database", item.ReferencingObject.Database)
				.AddParameter("referencing_schema", item.ReferencingObject.Schema)
				.AddParameter("referencing_name", item.ReferencingObject.Name)
				.AddParameter("referenced_server", item.ReferencedObject.Server)
				.AddParameter("referenced_database", item.ReferencedObject.Database)
				.AddParameter("referenced_schema", item.ReferencedObject.Schema)
				.AddParameter("referenced_name", item.ReferencedObject.Name)
				.ExecuteScalarManaged<int?>();
		}

		/// <summary>
		/// The procedure, table-type and trigger lookups take identical parameters. They differ
		/// only in the method identity that GetCommand uses to pick the command.
		/// </summary>
		private string GetProcedureTypeReferenceType(string name, string schema, int databaseId, DbTransaction transaction)
		{
			return GetCommand(MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("referenced_name", name)
				.AddParameter("referenced_schema", schema)
				.AddParameter("referenced_database_id", databaseId)
				.ExecuteScalarManaged<string>();
		}

		private string GetTableTypeReferenceType(string name, string schema, int databaseId, DbTransaction transaction)
		{
			return GetCommand(MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("referenced_name", name)
				.AddParameter("referenced_schema", schema)
				.AddParameter("referenced_database_id", databaseId)
				.ExecuteScalarManaged<string>();
		}

		private string GetTriggerReferenceType(string name, string schema, int databaseId, DbTransaction transaction)
		{
			return GetCommand(MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("referenced_name", name)
				.AddParameter("referenced_schema", schema)
				.AddParameter("referenced_database_id", databaseId)
				.ExecuteScalarManaged<string>();
		}

		/// <summary>
		/// The id arrives wrapped in ValueResult because the delete list is built from
		/// ValueResult&lt;int&gt; elements.
		/// </summary>
		private void DeleteDependency(ValueResult<int> dependencyId, DbTransaction transaction = null)
		{
			GetCommand(MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("dependency_id", dependencyId.Result)
				.ExecuteNonQueryManaged();
		}
		/// <summary>
		/// The Internal variant below binds the same parameters and differs only in the command
		/// chosen by method identity.
		/// </summary>
		private void SetDependenciesSynchronizationStatus(string host, string databaseName, DbTransaction transaction = null)
		{
			GetCommand(MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("host", host)
				.AddParameter("database_name", databaseName)
				.AddParameter("modified_by", LoginStrategy.GetUserName())
				.ExecuteNonQueryManaged();
		}
		private void SetInternalDependenciesSynchronizationStatus(string host, string databaseName, DbTransaction transaction = null)
		{
			GetCommand(MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("host", host)
				.AddParameter("database_name", databaseName)
				.AddParameter("modified_by", LoginStrategy.GetUserName())
				.ExecuteNonQueryManaged();
		}

		private void SetDependenciesAsDeleted(string host, string databaseName, DbTransaction transaction = null)
		{
			GetCommand(MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("host", host)
				.AddParameter("database_name", databaseName)
				.AddParameter("modified_by", LoginStrategy.GetUserName())
				.ExecuteNonQueryManaged();
		}
		private void SetInternalDependenciesAsDeleted(string host, string databaseName, DbTransaction transaction = null)
		{
			GetCommand(MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("host", host)
				.AddParameter("database_name", databaseName)
				.AddParameter("modified_by", LoginStrategy.GetUserName())
				.ExecuteNonQueryManaged();
		}

		/// <summary>
		/// The method is captured outside the lambda. Calling GetCurrentMethod inside the lambda
		/// would report the anonymous function, so GetCommand would not find this method's command.
		/// </summary>
		private List<ValueResult<int>> GetDepedenciesToDelete(string databaseName, DbTransaction transaction)
		{
			// Each returned dependency_id value is wrapped in a ValueResult<int> so the list can
			// feed DeleteDependency directly.
			var method = MethodBase.GetCurrentMethod();
			return RunTransactionally(
				internalTransaction =>
					GetCommand(method, internalTransaction)
						.AddParameter("database_name", databaseName)
						.ExecuteForValues<int>("dependency_id").Select(x => new ValueResult<int>(x)).ToList(), transaction);
		}

		private List<ValueResult<int>> GetInternalDepedenciesToDelete(string databaseName, string host,
			DbTransaction transaction)
		{
			var method = MethodBase.GetCurrentMethod();
			return RunTransactionally(
				internalTransaction =>
					GetCommand(method, internalTransaction)
						.AddParameter("database_name", databaseName)
						.AddParameter("host", host)
						.ExecuteForValues<int>("dependency_id").Select(x => new ValueResult<int>(x)).ToList(), transaction);
		}

		/// <summary>
		/// The item is mutated: on the insert path its DependencyType may be overwritten by the
		/// lookup chain before it is stored.
		/// </summary>
		private ValueWithDataArrayResult<int, string> SynchronizeDependency(
			DependencyForSynchronization item, DbTransaction transaction)
		{
			return RunTransactionally(internalTransacton =>
			{
				var dependencyId = GetDependencyId(item, internalTransacton);
				// An existing row is updated in place, and no type lookup happens on this path.
				// UpdateDependency therefore writes whatever DependencyType the caller supplied.
				if (dependencyId.HasValue)
				{
					UpdateDependency(dependencyId.Value, item, internalTransacton);
					// Updated rows return 0 with an empty string plus the referencing and
					// referenced names. Inserted rows return a bare 0.
					return new ValueWithDataArrayResult<int, string>(0, string.Empty, item.ReferencingObject.Name, item.ReferencedObject.Name);
				}

				var databaseId = GetDatabaseId(item.ReferencedObject.Database, item.ReferencedObject.Server, internalTransacton);
				// If the referenced database is not found, no lookup runs and the caller's
				// DependencyType is inserted unchanged.
				if (databaseId.HasValue)
				{
					item.DependencyType = GetProcedureTypeReferenceType(item.ReferencedObject.Name, item.ReferencedObject.Schema, databaseId.Value, internalTransacton);
					// The lookups form a first-match chain: procedure, then table type, then
					// trigger. For example, a table-type reference returns null from the first
					// lookup, a value from the second, and the trigger lookup is skipped.
					if (item.DependencyType == null)
					{
						item.DependencyType = GetTableTypeReferenceType(item.ReferencedObject.Name, item.ReferencedObject.Schema, databaseId.Value, internalTransacton);
					}
					if (item.DependencyType == null)
					{
						item.DependencyType = GetTriggerReferenceType(item.ReferencedObject.Name, item.ReferencedObject.Schema, databaseId.Value, internalTransacton);
					}
				}
				InsertDependency(item, internalTransacton);

				return new ValueWithDataArrayResult<int, string>(0);
			}, transaction);
		}

		private void UpdateDependenciesWithoutReferencedType(string database,
			DbTransaction transaction = null)
		{
			// Each row returned by the query is updated with its proposed type, one command per
			// row, on the shared transaction.
			RunTransactionally(internalTransaction =>
			{
				var dependenciesWithoutReferencedType = GetDependenciesWithoutReferencedType(database, internalTransaction);
				foreach (var item in dependenciesWithoutReferencedType)
				{
					UpdateDapendenciesReferencedType(item.Id, item.Type, internalTransaction);
				}
			}, transaction);
		}

		/// <summary>
		/// The dependency_id and proposed_referenced_type columns map onto IdType's Id and Type.
		/// </summary>
		private List<IdType> GetDependenciesWithoutReferencedType(string databse, DbTransaction transaction = null)
		{
			return GetCommand(MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("database", databse)
				.ExecuteForValues<IdType, int, string>("dependency_id", "proposed_referenced_type");
		}

		private void UpdateDapendenciesReferencedType(int dependecyId, string referencedType,
			DbTransaction transaction = null)
		{
			GetCommand(MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("dependency_id", dependecyId)
				.AddParameter("referenced_type", referencedType)
				.AddParameter("modified_by", LoginStrategy.GetUserName())
				.ExecuteNonQueryManaged();
		}

		private void UpdateDependency(int dependencyId, DependencyForSynchronization item, DbTransaction transaction = null)
		{
			GetCommand(MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("dependency_id", dependencyId)
				.AddParameter("referenced_type", item.ReferencedObject.Type)
				.AddParameter("referencing_type", item.ReferencingObject.Type)
				.AddParameter("is_caller_dependent", item.IsCallerDependent)
				.AddParameter("is_ambiguous", item.IsAmbiguous)
				.AddParameter("dependency_type", item.DependencyType)
				.AddParameter("modified_by", LoginStrategy.GetUserName())
				.ExecuteNonQueryManaged();
		}

		/// <summary>
		/// created_by and modified_by both receive the current user, so a new row starts with both
		/// set to the same name.
		/// </summary>
		private void InsertDependency(DependencyForSynchronization item, DbTransaction transaction = null)
		{
			GetCommand(MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("referencing_server", item.ReferencingObject.Server)
				.AddParameter("referencing_database", item.ReferencingObject.Database)
				.AddParameter("referencing_schema", item.ReferencingObject.Schema)
				.AddParameter("referencing_name", item.ReferencingObject.Name)
				.AddParameter("referencing_type", item.ReferencingObject.Type)
				.AddParameter("referenced_server", item.ReferencedObject.Server)
				.AddParameter("referenced_database", item.ReferencedObject.Database)
				.AddParameter("referenced_schema", item.ReferencedObject.Schema)
				.AddParameter("referenced_name", item.ReferencedObject.Name)
				.AddParameter("referenced_type", item.ReferencedObject.Type)
				.AddParameter("is_caller_dependent", item.IsCallerDependent)
				.AddParameter("is_ambiguous", item.IsAmbiguous)
				.AddParameter("dependency_type", item.DependencyType)
				.AddParameter("created_by", LoginStrategy.GetUserName())
				.AddParameter("modified_by", LoginStrategy.GetUserName())
				.ExecuteNonQueryManaged();
		}

		/// <summary>
		/// IdType gives the two generic values of the base result readable names, Id for FirstValue
		/// and Type for SecondValue.
		/// </summary>
		private class IdType : TwoValuesResultBase<int, string>
		{
			public int Id
			{
				get => FirstValue;
				set => FirstValue = value;
			}

			public string Type
			{
				get => SecondValue;
				set => SecondValue = value;
			}
		}
	}
}
