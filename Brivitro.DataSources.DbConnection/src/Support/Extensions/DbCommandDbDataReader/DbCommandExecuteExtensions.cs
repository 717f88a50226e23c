/*
 * Runs a DbCommand through a data reader asynchronously and turns the rows into a list of
 * first-column values, a list of IInitializable objects, or a single such object. Each method
 * opens the connection only when it is not already Open, and closes it in finally only in that
 * case, so a connection the caller opened stays open. Cancellation passes through unchanged. Other
 * failures are rethrown wrapped with the caller's method name by the same-named
 * DbCommandExecuteExtensions class in the parent namespace, which also supplies
 * IsConectionNotOpened and the conversion behind Field. Timing and connection states are logged in
 * finally when logging is enabled.
 */
namespace Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader
{
    using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Provides extensions to executing SQL commands with returning results that uses DbCommand.ExecuteReader() method.
    /// </summary>
    public static class DbCommandExecuteExtensions
    {
        /// <summary>
        /// Asynchronous execution of an SQL command, which returns a value from the first column of results.
        /// </summary>
        public static async Task<List<T>> ExecuteForValuesAsync<T>(this DbCommand command, CancellationToken cancellationToken)
        {
            // Taken before any work, so the log written in finally covers the open and records the
            // state the caller left the connection in.
            System.Diagnostics.Stopwatch executionLogStopWatch = Brivitro.Log.Execution.ExecutionLog.StartStopwatch();
            var initialConnectionState = command.Connection.State;
            int? resultsCount = null;
            // Decided once: true for any state other than Open. The same flag later decides
            // whether finally closes the connection.
            bool shouldOpenAndClose = command.IsConectionNotOpened();
            List<T> results = new List<T>();
            try
            {
                if (shouldOpenAndClose)
                {
                    await command.Connection.OpenAsync(cancellationToken);
                }

                // Stops with OperationCanceledException if the token fired while opening, before
                // the command is sent.
                cancellationToken.ThrowIfCancellationRequested();

                using (DbDataReader reader = await command.ExecuteReaderAsync(cancellationToken))
                {
                    while (await reader.ReadAsync(cancellationToken))
                    {
                        // Field<T>(0) converts column 0 through ConvertValue. NULL there throws
                        // for a non-nullable value type such as int, and yields null for int? or
                        // string. Any other columns are ignored.
                        results.Add(reader.Field<T>(0));
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // Caught first so cancellation, including TaskCanceledException which derives from
                // it, is rethrown as is and not wrapped by the handler below.
                throw;
            }
            catch (Exception exc)
            {
                // The helper always throws a new Exception with exc as its inner exception, so
                // callers see that wrapper rather than exc.
                Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandExecuteExtensions.ThrowExceptionWithCallerMethodName("Executing SQL command exception.", exc, nesting: 1);
                throw;
            }
            finally
            {
                // Closes only a connection this method opened, whether the call succeeded, failed
                // or was cancelled.
                if (shouldOpenAndClose) command.Connection.Close();

                if (Brivitro.Log.Execution.ExecutionLog.IsLogEnabled)
                {
                    Brivitro.Log.Execution.ExecutionLog.WriteExecutionLog(executionLogStopWatch, command, initialConnectionState, command.Connection.State, LogMethodLevel: 2, CallerMethodLevel: 3, (Brivitro.Log.Execution.ExecutionLog.GetParametersInfo(command, new string[] { "Count of results: " + (resultsCount.HasValue ? resultsCount.Value.ToString() : "NULL") }).ToArray()));
                }
            }
            return results;
        }

        /// <summary>
        /// Asynchronous execution of an SQL command, which returns IInitializable objects.
        /// </summary>
        public static async Task<List<T>> ExecuteForObjectsAsync<T>(this DbCommand command, CancellationToken cancellationToken) where T : IInitializable, new()
        {
            System.Diagnostics.Stopwatch executionLogStopWatch = Brivitro.Log.Execution.ExecutionLog.StartStopwatch();
            var initialConnectionState = command.Connection.State;
            int? resultsCount = null;
            bool shouldOpenAndClose = command.IsConectionNotOpened();
            List<T> results = new List<T>();
            try
            {
                if (shouldOpenAndClose)
                {
                    await command.Connection.OpenAsync(cancellationToken);
                }

                // Same effect as ThrowIfCancellationRequested, but the OperationCanceledException
                // thrown does not carry the token.
                if (cancellationToken.IsCancellationRequested)
                {
                    throw new OperationCanceledException();
                }

                using (DbDataReader reader = await command.ExecuteReaderAsync(cancellationToken))
                {
                    while (await reader.ReadAsync(cancellationToken))
                    {
                        // A fresh T is made for each row. Initialize reads the current row; if it
                        // advanced the reader itself, rows would be skipped.
                        T item = new T();
                        item.Initialize(reader);
                        results.Add(item);
                    }
                }
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception exc)
            {
                Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandExecuteExtensions.ThrowExceptionWithCallerMethodName("Executing SQL command exception.", exc, nesting: 1);
                throw;
            }
            finally
            {
                if (shouldOpenAndClose) command.Connection.Close();

                if (Brivitro.Log.Execution.ExecutionLog.IsLogEnabled)
                {
                    Brivitro.Log.Execution.ExecutionLog.WriteExecutionLog(executionLogStopWatch, command, initialConnectionState, command.Connection.State, LogMethodLevel: 2, CallerMethodLevel: 3, (Brivitro.Log.Execution.ExecutionLog.GetParametersInfo(command, new string[] { "Count of results: " + (resultsCount.HasValue ? resultsCount.Value.ToString() : "NULL") }).ToArray()));
                }
            }
            return results;
        }

        /// <summary>
        /// Asynchronous execution of an SQL command, which returns single IInitializable object.
        /// </summary>
        public static async Task<T> ExecuteForObjectAsync<T>(this DbCommand command, CancellationToken cancellationToken) where T : IInitializable, new()
        {
            System.Diagnostics.Stopwatch executionLogStopWatch = Brivitro.Log.Execution.ExecutionLog.StartStopwatch();
            var initialConnectionState = command.Connection.State;
            bool shouldOpenAndClose = command.IsConectionNotOpened();
            T item = new T();
            try
            {
                if (shouldOpenAndClose)
                {
                    await command.Connection.OpenAsync(cancellationToken);
                }

                if (cancellationToken.IsCancellationRequested)
                {
                    throw new OperationCanceledException();
                }

                using (DbDataReader reader = await command.ExecuteReaderAsync(cancellationToken))
                {
                    // Only the first row is used; any further rows are discarded when the reader
                    // is disposed.
                    if (await reader.ReadAsync(cancellationToken))
                    {
                        item = new T();
                        item.Initialize(reader);
                        return item;
                    }
                    // No rows gives default(T), which is null when T is a class.
                    return default(T);
                }
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception exc)
            {
                Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandExecuteExtensions.ThrowExceptionWithCallerMethodName("Executing SQL command exception.", exc, nesting: 1);
                throw;
            }
            finally
            {
                // Closes only a connection this method opened; the early returns above still pass
                // through here.
                if (shouldOpenAndClose) command.Connection.Close();

                if (Brivitro.Log.Execution.ExecutionLog.IsLogEnabled)
                {
                    Brivitro.Log.Execution.ExecutionLog.WriteExecutionLog(executionLogStopWatch, command, initialConnectionState, command.Connection.State, LogMethodLevel: 2, CallerMethodLevel: 3);
                }
            }

        }
    }
}
