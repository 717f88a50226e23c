/*
 * Runs a DbCommand through a data reader and turns rows into models: each row gets a fresh T, and
 * its Initialize reads the reader at that row. The list and async list methods collect every row,
 * while the single-object method stops after the first row. Each method first records the
 * connection state and opens the connection only if it is not already open. In finally it closes
 * the connection only in that case, then writes the execution log if logging is on. Failures other
 * than cancellation are rewrapped by the shared helper in the other DbCommandExecuteExtensions
 * class, which throws an Exception naming a calling method.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader
{
    public static class DbCommandExecuteExtensions
    {
        /// <summary>
        /// Executes command that returns results as DbDataReader.
        /// </summary>
        public static List<T> ExecuteForObjects<T>(this DbCommand command) where T : IInitializable, new()
        {
            var stopwatch = Log.Execution.ExecutionLog.StartStopwatch();
            var initialConnectionState = command.Connection.State;
            // Nothing assigns this, so the log always shows a count of NULL.
            int? resultsCount = null;
            // Decided once, before opening, so the finally block closes only a connection this
            // method opened; a connection the caller already had open stays open.
            var shouldOpenAndClose = command.IsConectionNotOpened();
            var models = new List<T>();
            try
            {
                if (shouldOpenAndClose)
                    command.Connection.Open();
                
                // The reader is disposed at the end of this block, before finally closes the
                // connection.
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var model = new T();
                        model.Initialize(reader);
                        models.Add(model);
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers errors from Initialize as well as from the query, and they get the same
                // message.
                Extensions.DbCommandExecuteExtensions.ThrowExceptionWithCallerMethodName("Executing SQL command exception.", ex, 1);
                // Never reached, since the helper always throws; it only gives the catch block an
                // ending the compiler accepts.
                throw;
            }
            finally
            {
                if (shouldOpenAndClose)
                    command.Connection.Close();
                if (Log.Execution.ExecutionLog.IsLogEnabled)
                    Log.Execution.ExecutionLog.WriteExecutionLog(stopwatch, command, initialConnectionState, command.Connection.State, LogMethodLevel: 2, CallerMethodLevel: 3, additionalData: Log.Execution.ExecutionLog.GetParametersInfo(command, "Count of results: " + (resultsCount.HasValue ? resultsCount.Value.ToString() : "NULL")).ToArray());
            }
            return models;
        }

        /// <summary>
        /// Executes command that returns results as DbDataReader.
        /// </summary>
        public static List<T> ExecuteForObjects<T, A1>(this DbCommand command, string param1Name, A1 param1Value) where T : IInitializable, new()
        {
            command.AddParameter(param1Name, param1Value);
            // Forwards to the parameterless overload, which opens, reads, closes and logs; the
            // helper's nesting of 1 then names the method that called this overload.
            return command.ExecuteForObjects<T>();
        }

        /// <summary>
        /// Executes command that returns results as DbDataReader and only first object is initialized.
        /// </summary>
        public static T ExecuteForObject<T>(this DbCommand command) where T : IInitializable, new()
        {
            var stopwatch = Log.Execution.ExecutionLog.StartStopwatch();
            var initialConnectionState = command.Connection.State;
            var shouldOpenAndClose = command.IsConectionNotOpened();
            // This instance is never returned; the model built from the row, or default(T), is
            // returned instead.
            var result = new T();
            try
            {
                if (shouldOpenAndClose)
                    command.Connection.Open();

                using (var reader = command.ExecuteReader())
                {
                    // Only the first row is read and any further rows are left unread. With no
                    // rows, a reference type T gives null and a value type gives its default.
                    if (reader.Read())
                    {
                        var model = new T();
                        model.Initialize(reader);
                        // Returning from inside try still runs finally, so the connection is
                        // closed and the log written after the model is built.
                        return model;
                    }
                    else
                        return default(T);
                }
            }
            catch (Exception ex)
            {
                Extensions.DbCommandExecuteExtensions.ThrowExceptionWithCallerMethodName("Executing SQL command exception.", ex, 1);
                throw;
            }
            finally
            {
                if (shouldOpenAndClose)
                    command.Connection.Close();
                // This log entry carries an empty data array, so no parameter details or count are
                // logged for this method.
                if (Log.Execution.ExecutionLog.IsLogEnabled)
                    Log.Execution.ExecutionLog.WriteExecutionLog(stopwatch, command, initialConnectionState, command.Connection.State, LogMethodLevel: 2, CallerMethodLevel: 3, additionalData: new string[0]);
            }
        }

        public static async Task<List<T>> ExecuteForObjectsAsync<T>(this DbCommand command, CancellationToken cancellationToken) where T : IInitializable, new()
        {
            var stopwatch = Log.Execution.ExecutionLog.StartStopwatch();
            // Captured before any open so the log can compare it with the state after closing.
            var initialConnectionState = command.Connection.State;
            int? resultsCount = null;
            var shouldOpenAndClose = command.IsConectionNotOpened();
            var results = new List<T>();
            try
            {
                if (shouldOpenAndClose)
                    await command.Connection.OpenAsync(cancellationToken);
                // Covers a cancellation that came after the connection was already open.
                if (cancellationToken.IsCancellationRequested)
                    throw new OperationCanceledException();
                using (var reader = await command.ExecuteReaderAsync(cancellationToken))
                {
                    // Cancellation is also checked at each ReadAsync, so a request during reading
                    // ends the loop with an exception and no partial list is returned.
                    while (await reader.ReadAsync(cancellationToken))
                    {
                        var model = new T();
                        model.Initialize(reader);
                        results.Add(model);
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // Cancellation, including TaskCanceledException, which derives from it, passes
                // through unwrapped; without this clause the catch below would turn it into a
                // plain Exception.
                throw;
            }
            catch (Exception ex)
            {
                var exType = ex.GetType();
                Extensions.DbCommandExecuteExtensions.ThrowExceptionWithCallerMethodName("Executing SQL command exception.", ex, 1);
                throw;
            }
            finally
            {
                if (shouldOpenAndClose)
                    command.Connection.Close();
                if (Log.Execution.ExecutionLog.IsLogEnabled)
                    Log.Execution.ExecutionLog.WriteExecutionLog(stopwatch, command, initialConnectionState, command.Connection.State, LogMethodLevel: 2, CallerMethodLevel: 3, additionalData: Log.Execution.ExecutionLog.GetParametersInfo(command, "Count of results: " + (resultsCount.HasValue ? resultsCount.Value.ToString() : "NULL")).ToArray());
            }
            return results;
        }
    }
}
