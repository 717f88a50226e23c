/*
 * Builds ADO.NET commands whose SQL text is loaded from embedded .sql resources named by a prefix
 * and a method or command name, and runs delegates inside database transactions. Derived command
 * classes call GetCommand or GetCommands, which resolve the resource through LoadSqlCommand and
 * then bind each command through CreateCommand, either to a fresh connection or to a given
 * transaction's connection. The RunTransactionally family opens its own connection and transaction
 * when none is passed and commits on success. On a failure, HandleExceptionInTransaction rolls
 * back and rethrows the exception wrapped. When the caller passes a transaction, committing it is
 * left to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.OleDb;
using System.IO;
using System.Reflection;
using System.Threading;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.Log.Execution;
using System.Threading.Tasks;
using Brivitro.DataSources.DbConnection.Support.Actions;
using Brivitro.DataSources.DbConnection.Support.Actions.Base;

namespace Brivitro.DataSources.DbConnection.Commands.Base
{
	/// <summary>
	/// ConnectionType needs a parameterless constructor because new connections of that type are
	/// created for commands and for transactions.
	/// </summary>
	public abstract class CommandsBase<ConnectionType> where ConnectionType : System.Data.Common.DbConnection, new()
	{
		public CommandsBase(ConfigurationDataBase configurationData, string commandsPrefix)
		{
			// This connection serves as the factory for commands and as the type key for resource
			// suffixes; the commands themselves are then given other connection objects.
			this.Connection = new ConnectionType();
			this.Connection.ConnectionString = configurationData.ConnectionString;
			this.ConfigurationData = configurationData;
			// The SQL resource folder is read once from the static configuration here, so later
			// changes there do not affect this instance.
			this.SqlFilesPath = Configuration.Configuration.SqlFilesPath;
			this.CommandsPrefix = commandsPrefix;
		}


		#region Properties
		protected ConfigurationDataBase ConfigurationData { get; set; }
		protected string SqlFilesPath { get; set; }
		protected string CommandsPrefix { get; set; }

		protected ConnectionType Connection { get; set; }
		#endregion

		/// <summary>
		/// Replacing the connection changes which provider creates commands and which suffix
		/// LoadSqlCommand requests from the configuration.
		/// </summary>
		public void SetConnection(ConnectionType connection)
		{
			this.Connection = connection;
		}

		protected void CancelQueryExecution(DbCommand command)
		{
			command.Cancel();
		}

		#region Public commands getters
		/// <summary>
		/// If custom transaction is NULL, command will have no transaction - typical usage is for reading data.
		/// </summary>
		public virtual DbCommand CreateCommand(string commandText, DbTransaction transaction = null)
		{
			var command = Connection.CreateCommand();
			command.CommandText = commandText;
			// Without a transaction the command gets a new, unopened connection with the
			// configured connection string, so the caller must open it; with a transaction it
			// reuses that transaction's connection so the command runs inside it.
			if (transaction == null)
			{
				command.Connection = Activator.CreateInstance<ConnectionType>();
				command.Connection.ConnectionString = ConfigurationData.ConnectionString;
			}
			else
			{
				command.Connection = transaction.Connection;
			}
			command.CommandTimeout = ConfigurationData.CommandsTimeout;

			if (transaction != null)
			{
				command.Transaction = transaction;
			}
			return command;
		}

		//Basic method to get command. GetCommandPrivate should be used in database Commands classes, in method call appropriate to methos executed currently in the class
		protected DbCommand GetCommand(MethodBase method, DbTransaction transaction = null, bool useSuffix = false)
		{
			return GetCommandPrivate(CommandsPrefix, method, transaction, useSuffix);
		}

		//Basic method to get command. GetCommandPrivate should be used in database Commands classes, in method call appropriate to method execued currently in the class
		protected DbCommand GetCommand(string methodName, DbTransaction transaction = null, bool useSuffix = false)
		{
			return this.GetCommandPrivate(CommandsPrefix, methodName, transaction, useSuffix);
		}

		//Method to get command with additionalPrefix. 
		protected DbCommand GetCommand(string methodName, string additionalPrefix, DbTransaction transaction = null)
		{
			return this.GetCommandPrivate(CommandsPrefix + "." + additionalPrefix, methodName, transaction);
		}

		//Method to get command with additionalPrefix. 
		protected DbCommand GetCommand(MethodBase method, string additionalPrefix, DbTransaction transaction = null)
		{
			return this.GetCommandPrivate(CommandsPrefix + "." + additionalPrefix, method, transaction);
		}

		/// <summary>
		/// Unlike the other overloads, this one sets no command timeout and no transaction, and it
		/// always binds a new, unopened connection.
		/// </summary>
		protected DbCommand GetCommand(string name, bool useSuffix = false)
		{
			var command = Connection.CreateCommand();
			command.CommandText = LoadSqlCommand(CommandsPrefix + "." + name, useSuffix);
			command.Connection = Activator.CreateInstance<ConnectionType>();
			command.Connection.ConnectionString = ConfigurationData.ConnectionString;
			return command;
		}

		protected string GetCommandQuery(string name, bool useSuffix = false)
		{
			return LoadSqlCommand(CommandsPrefix + "." + name, useSuffix);
		}


		protected string GetCommandQuery(MethodBase method, bool useSuffix = false)
		{
			return GetCommandQuery(method.Name, useSuffix);
		}


		private DbCommand GetCommandPrivate(string commandsPrefix, string methodName,
			DbTransaction transaction = null, bool useSuffix = false)
		{
			return CreateCommand(LoadSqlCommand(commandsPrefix + "." + methodName, useSuffix), transaction);
		}

		private DbCommand GetCommandPrivate(string commandsPrefix, MethodBase method,
			DbTransaction transaction = null, bool useSuffix = false)
		{
			return GetCommandPrivate(commandsPrefix, method.Name, transaction, useSuffix);
		}

		/// <summary>
		/// Resource names are the assembly name, SqlFilesPath, the dotted name, the optional suffix
		/// and then .sql; e.g. assembly App, path Sql, prefix Users and method GetAll give
		/// App.Sql.Users.GetAll.sql.
		/// </summary>
		private string LoadSqlCommand(string name, bool useSuffix = false)
		{
			string sqlCommand;
			// Without configuration data, the resource is looked up in the assembly of the runtime
			// type, which is the derived class.
			var assembly = ConfigurationData != null ? ConfigurationData.Assembly : GetType().Assembly;

			// A suffix is added only when it is requested and both the configuration and the
			// connection exist; the suffix is chosen by the connection's runtime type.
			string suffix = useSuffix && ConfigurationData != null && Connection != null
				? ConfigurationData.GetSuffix(Connection.GetType())
				: string.Empty;

			string resourceName = assembly.GetName().Name + "." + SqlFilesPath + "." + name + suffix + ".sql";
			try
			{
				// A missing resource yields a null stream, which makes the StreamReader
				// constructor throw; the catch below then reports the error with the resource
				// name.
				using (Stream stream = assembly.GetManifestResourceStream(resourceName))
				using (StreamReader reader = new StreamReader(stream))
				{
					sqlCommand = reader.ReadToEnd();
				}

				// When execution logging is on, the SQL text is prefixed with the log prefix, the
				// resource name and a blank line, so the executed text carries its source.
				if (ExecutionLog.IsLogEnabled)
				{
					sqlCommand = sqlCommand.Insert(0, ExecutionLog.FileNamePrefix + resourceName + Environment.NewLine +
													  Environment.NewLine);
				}
			}
			catch (Exception e)
			{
				throw new Exception("Loading SQL command exception. Name: \"" + resourceName + "\".", e);
			}

			return sqlCommand;
		}
	#endregion
		#region Multiple commands in one methods


		protected IEnumerable<DbCommand> GetCommands(MethodBase method, DbTransaction transaction = null, bool useSuffix = false)
		{
			return GetCommands(CommandsPrefix, method, transaction, useSuffix);
		}

		/// <summary>
		/// The resource is split on the configured separator and empty pieces are dropped, so text
		/// holding statement A, the separator twice and then statement B yields two commands. All
		/// the commands share the given transaction, or each gets its own new connection when none
		/// is passed. With logging on, the log prefix stays on the first piece.
		/// </summary>
		protected IEnumerable<DbCommand> GetCommands(string commandsPrefix, MethodBase method, DbTransaction transaction = null, bool useSuffix = false)
		{
			var sqlCommands = LoadSqlCommand(commandsPrefix + "." + method.Name, useSuffix).Split(new string[] 
			{ ConfigurationData.CommandsSeparator }, StringSplitOptions.RemoveEmptyEntries);
			
			List<DbCommand> commands = new List<DbCommand>();
			foreach (var sqlCommand in sqlCommands)
			{
				commands.Add(CreateCommand(sqlCommand, transaction));
			}
			return commands;
		}
		#endregion


		#region Transactions

		/// <summary>
		/// With no transaction passed, this opens a new connection, awaits the function inside a
		/// new transaction, commits it and closes the connection in the finally block; a failing
		/// function rolls back and throws before Commit is reached. With the caller's transaction,
		/// InvokeAction returns the function's task without a commit and that task is then awaited.
		/// A null function returns the default value.
		/// </summary>
		protected async Task<ResultType> RunTransactionallyAsync<ResultType>(Func<DbTransaction, Task<ResultType>> function, CancellationToken cancellationToken, DbTransaction customTransaction = null)
		{
			if (function != null)
			{
				bool hasNotCustomTransaction = customTransaction == null;
				ConnectionType connection = null;
				try
				{
					if (hasNotCustomTransaction)
					{
						connection = new ConnectionType();
						connection.ConnectionString = ConfigurationData.ConnectionString;
						await connection.OpenAsync(cancellationToken);

						using (var transaction = connection.BeginTransaction())
						{
							ResultType result = default;
							try
							{
								result = await function(transaction);
							}
							catch (Exception e)
							{
								HandleExceptionInTransaction(transaction, function.Method.Name, e);
							}
							transaction.Commit();
							return result;
						}
					}
					return await InvokeAction<Task<ResultType>>(function, customTransaction, false);
				}
				catch (Exception)
				{
					throw;
				}
				finally
				{
					if (hasNotCustomTransaction)
					{
						connection.Close();
					}
				}
			}
			else
			{
				return default;
			}
		}

		/// <summary>
		/// Synchronous counterpart: the commit happens inside InvokeAction only for the transaction
		/// created here. A caller's transaction is neither committed nor rolled back unless the
		/// function throws, in which case it is rolled back.
		/// </summary>
		protected ResultType RunTransactionally<ResultType>(Func<DbTransaction, ResultType> function, DbTransaction customTransaction = null)
		{
			if (function != null)
			{ 
				bool hasNotCustomTransaction = customTransaction == null;
				ConnectionType connection = null;
				try
				{
					if (hasNotCustomTransaction)
					{
						connection = new ConnectionType();
						connection.ConnectionString = ConfigurationData.ConnectionString;
						connection.Open();

						using (var transaction = connection.BeginTransaction())
						{
							return InvokeAction<ResultType>(function, transaction, true);
						}
					}
					return InvokeAction<ResultType>(function, customTransaction, false);
				}
				catch (Exception)
				{
					throw;
				}
				finally
				{
					if (hasNotCustomTransaction)
					{
						connection.Close();
					}
				}
			}
			else
			{
				return default;
			}
		}

		/// <summary>
		/// With a transactionStatus, the commit or rollback is decided only after the action has
		/// run, so the action can ask for a rollback by making the status report Rollback. The
		/// status is ignored when a custom transaction is passed.
		/// </summary>
		protected void RunTransactionally(Action<DbTransaction> action, DbTransaction customTransaction = null, ITransactionStatus transactionStatus = null)
		{
			if (action != null)
			{
				bool hasNotCustomTransaction = customTransaction == null;
				ConnectionType connection = null;
				try
				{
					if (hasNotCustomTransaction)
					{
						connection = new ConnectionType();
						connection.ConnectionString = ConfigurationData.ConnectionString;
						connection.Open();

						using (var transaction = connection.BeginTransaction())
						{
							if (transactionStatus == null)
								InvokeAction(action, transaction, true);
							else InvokeAction(action, transaction, transactionStatus, true);
						}
					}
					else
						InvokeAction(action, customTransaction, false);
				}
				catch (Exception)
				{
					throw;
				}
				finally
				{
					if (hasNotCustomTransaction)
					{
						connection.Close();
					}
				}
			}
		}

		/// <summary>
		/// Calls every functionable once per item index, in order, and puts all results into one
		/// list; e.g. functions with 2 and 3 items yield 5 results. Nothing is committed here. The
		/// first failure rolls back the transaction and throws, and the results gathered so far are
		/// lost.
		/// </summary>
		protected List<ResultType> RunTransactionallyForListResult<ResultType>(DbTransaction transaction, params IFunctionable<ResultType>[] functions)
			where ResultType : new()
		{
			var result = new List<ResultType>();
			if (functions != null && functions.Length > 0)
			{
				foreach (var function in functions)
				{
					try
					{
						for (int i = 0; i < function.Items.Length; ++i)
						{
							var functionResult = function.InvokeAction(i, transaction);
							result.Add(functionResult);
						}
					}
					catch (Exception ex)
					{
						HandleExceptionInTransaction(transaction, function.GetMethodName(), ex);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Packs one action and its items as ActionData&lt;T&gt; and passes them to the params
		/// overload below.
		/// </summary>
		protected void RunTransactionally<T>(Action<T, DbTransaction> action, object[] items, DbTransaction transaction)
		{
			RunTransactionally(transaction, new ActionData<T>(action, items));
		}

		/// <summary>
		/// Runs each actionable for every item index inside the given transaction without
		/// committing. A null array does nothing. The first failure rolls back and throws, so the
		/// remaining items and actions are skipped.
		/// </summary>
		protected void RunTransactionally(DbTransaction transaction, params IActionable[] actions)
		{
			if (actions != null)
			{
				foreach (var action in actions)
				{
					try
					{
						for (int i = 0; i < action.Items.Length; ++i)
						{
							action.InvokeAction(i, transaction);
						}
					}
					catch (Exception ex)
					{
						HandleExceptionInTransaction(transaction, action.GetMethodName(), ex);
					}
				}
			}
		}

		#region Tools for transactions

		/// <summary>
		/// Lets an action signal through TransactionStatus that its transaction should be rolled
		/// back instead of committed.
		/// </summary>
		public interface ITransactionStatus
		{
			TransactionStatusEnum TransactionStatus { get; }
		}

		public enum TransactionStatusEnum
		{
			NotSet,
			Rollback,
		}

		private void InvokeAction(Action<DbTransaction> action, DbTransaction transaction, bool shouldCommit = true)
		{
			try
			{
				action(transaction);
			}
			catch (Exception e)
			{
				HandleExceptionInTransaction(transaction, action.Method.Name, e);
			}
			if (shouldCommit)
			{
				transaction.Commit();
			}
		}

		/// <summary>
		/// Rolls back both when shouldCommitOrRollback is false and when the status reports
		/// Rollback. A null status counts as not Rollback, so the transaction is committed.
		/// </summary>
		private void InvokeAction(Action<DbTransaction> action, DbTransaction transaction, ITransactionStatus transactionStatus, bool shouldCommitOrRollback = true)
		{
			try
			{
				action(transaction);
			}
			catch (Exception e)
			{
				HandleExceptionInTransaction(transaction, action.Method.Name, e);
			}
			if (shouldCommitOrRollback && transactionStatus?.TransactionStatus != TransactionStatusEnum.Rollback)
			{
				transaction.Commit();
				return;
			}
			transaction.Rollback();
		}

		/// <summary>
		/// Because HandleExceptionInTransaction always throws, the default value set here is
		/// returned only if the function itself returned nothing else; it is never returned after a
		/// failure.
		/// </summary>
		private ResultType InvokeAction<ResultType>(Func<DbTransaction, ResultType> function, DbTransaction transaction, bool shouldCommit = true)
		{
			ResultType result = default;
			try
			{
				result = function(transaction);
			}
			catch (Exception e)
			{
				HandleExceptionInTransaction(transaction, function.Method.Name, e);
			}
			if (shouldCommit)
			{
				transaction.Commit();
			}
			return result;
		}

		/// <summary>
		/// The rollback is tried first and any error from it is swallowed, so the original
		/// exception is what surfaces, wrapped in a message naming the failing method. This method
		/// never returns normally, which is why the Commit calls after the callers' catch blocks
		/// run only on success.
		/// </summary>
		private void HandleExceptionInTransaction(DbTransaction transaction, string actionMethodName, Exception exception)
		{
			try
			{
				transaction.Rollback();
			}
			catch (Exception)
			{
			}
			throw new Exception("Error in transaction occurred while processing method!" + Environment.NewLine + 
				"Method name: " + actionMethodName + "." , 
				exception);
		}

		#endregion
		#endregion
	}
}
