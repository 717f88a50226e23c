/*
 * Runs a DbCommand as a scalar, a non-query, or a result set loaded into a DataTable. It also
 * supplies shared pieces used by the other execution extensions: the open-state check, value
 * conversion and exception wrapping. Each execution opens the connection only when it is not Open,
 * and closes it in finally only in that case, leaving a caller-opened connection open.
 * OperationCanceledException is rethrown unchanged; any other failure becomes an Exception naming
 * the calling method. When ExecutionLog.IsLogEnabled, finally writes the elapsed time, the
 * command, the starting and ending connection states and a result summary, on failure as well.
 */
namespace Brivitro.DataSources.DbConnection.Support.Extensions
{
    using Brivitro.Log.Execution;
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Reflection;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Executing DbCommand with extended possibilites such as logging.
    /// </summary>
    public static class DbCommandExecuteExtensions
    {
        /// <summary>
        /// Async executing SQL command and returning scalar.
        /// </summary>
        public static async Task<T> ExecuteScalarManagedAsync<T>(this DbCommand command, CancellationToken cancellationToken)
        {
            System.Diagnostics.Stopwatch executionLogStopWatch = ExecutionLog.StartStopwatch();
            var initialConnectionState = command.Connection.State;
            T result = default(T);
            // This one flag decides both opening here and closing in finally.
            bool shouldOpenAndClose = IsConectionNotOpened(command);
            try
            {
                if (shouldOpenAndClose)
                {
                    await command.Connection.OpenAsync(cancellationToken);
                }

                cancellationToken.ThrowIfCancellationRequested();

                // Without logging, the converted value is returned directly. With logging, it is
                // first stored in result so finally can log it, e.g. "Result: 42". Conversion
                // failures, such as NULL for T int, land in the general catch.
                if (!ExecutionLog.IsLogEnabled)
                {
                    return ConvertValue<T>(await command.ExecuteScalarAsync());
                }
                else
                {
                    var rawResult = await command.ExecuteScalarAsync();
                    result = ConvertValue<T>(rawResult);

                    return result;
                }
            }
            catch (OperationCanceledException)
            {
                // Rethrown unchanged so the general catch below does not wrap cancellation.
                throw;
            }
            catch (Exception exc)
            {
                ThrowExceptionWithCallerMethodName("Executing scalar SQL command exception.", exc);
                throw;
            }
            finally
            {
                if (shouldOpenAndClose) command.Connection.Close();

                if (ExecutionLog.IsLogEnabled)
                {
                    ExecutionLog.WriteExecutionLog(executionLogStopWatch, command, initialConnectionState, command.Connection.State, LogMethodLevel: 2, CallerMethodLevel: 3, (ExecutionLog.GetParametersInfo(command, new string[] { "Result: " + (result != null ? result.ToString() : "NULL") }).ToArray()));
                }
            }
        }

        /// <summary>
        /// Async executing SQL command and returning RecordsAffected.
        /// </summary>
        public static async Task<int> ExecuteNonQueryManagedAsync(this DbCommand command, CancellationToken cancellationToken)
        {
            // Only an entry point: opening, execution, wrapping and logging all happen in
            // ExecuteNonQueryManagedPrivateAsync.
            return await command.ExecuteNonQueryManagedPrivateAsync(cancellationToken);
        }

        private static async Task<int> ExecuteNonQueryManagedPrivateAsync(this DbCommand command, CancellationToken cancellationToken)
        {
            System.Diagnostics.Stopwatch executionLogStopWatch = ExecutionLog.StartStopwatch();
            var initialConnectionState = command.Connection.State;
            int? result = null;
            bool shouldOpenAndClose = IsConectionNotOpened(command);
            try
            {
                if (shouldOpenAndClose)
                {
                    await command.Connection.OpenAsync(cancellationToken);
                }

                // Checked after opening so a cancel that arrives during the open stops before the
                // command runs.
                cancellationToken.ThrowIfCancellationRequested();

                if (!ExecutionLog.IsLogEnabled)
                {
                    return await command.ExecuteNonQueryAsync(cancellationToken);
                }
                else
                {
                    // Kept in the nullable result so finally logs e.g. "Result: 3". If execution
                    // fails it stays null and the log shows NULL.
                    result = await command.ExecuteNonQueryAsync(cancellationToken);
                    return result.Value;
                }
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception exc)
            {
                ThrowExceptionWithCallerMethodName("Executing non query SQL command exception.", exc, nesting: 1);
                throw;
            }
            finally
            {
                if (shouldOpenAndClose) command.Connection.Close();

                if (ExecutionLog.IsLogEnabled)
                {
                    ExecutionLog.WriteExecutionLog(executionLogStopWatch, command, initialConnectionState, command.Connection.State, LogMethodLevel: 2, CallerMethodLevel: 3, (ExecutionLog.GetParametersInfo(command, new string[] { "Result: " + (result.HasValue ? result.Value.ToString() : "NULL") }).ToArray()));
                }
            }

        }

        /// <summary>
        /// Executes SQL command and returns its results as DataTable (as the repository-side copy of this class does).
        /// </summary>
        public static DataTable Execute(this DbCommand command) =>
            ExecutePrivate(command);

        /// <summary>
        /// Async executing SQL command and returning its results as DataTable.
        /// </summary>
        public static async Task<DataTable> ExecuteAsync(this DbCommand command, CancellationToken cancellationToken)
        {
            System.Diagnostics.Stopwatch executionLogStopWatch = ExecutionLog.StartStopwatch();
            var initialConnectionState = command.Connection.State;
            int? resultsCount = null;
            bool shouldOpenAndClose = IsConectionNotOpened(command);
            try
            {
                if (shouldOpenAndClose)
                {
                    await command.Connection.OpenAsync(cancellationToken);
                }

                cancellationToken.ThrowIfCancellationRequested();

                // Load fills both the schema and the rows from the reader into this empty table.
                var dataTable = NewDataTable();
                using (DbDataReader reader = await command.ExecuteReaderAsync(cancellationToken))
                {
                    // The whole result is read into the table, and the reader is disposed before
                    // finally may close the connection.
                    dataTable.Load(reader);
                }

                // The row count is kept only for the log; otherwise resultsCount stays null.
                if (ExecutionLog.IsLogEnabled)
                    resultsCount = dataTable.Rows.Count;

                return dataTable;
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception exc)
            {
                ThrowExceptionWithCallerMethodName("Executing SQL command exception.", exc, nesting: 1);
                throw;
            }
            finally
            {
                if (shouldOpenAndClose) command.Connection.Close();

                if (ExecutionLog.IsLogEnabled)
                {
                    ExecutionLog.WriteExecutionLog(executionLogStopWatch, command, initialConnectionState, command.Connection.State, LogMethodLevel: 2, CallerMethodLevel: 3, (ExecutionLog.GetParametersInfo(command, new string[] { "Count of results: " + (resultsCount.HasValue ? resultsCount.Value.ToString() : "NULL") }).ToArray()));
                }
            }
        }

        /// <summary>
        /// Synchronous counterpart of ExecuteAsync, with the same open, load, wrap and log steps.
        /// It takes no token, so it has no separate cancellation path.
        /// </summary>
        private static DataTable ExecutePrivate(this DbCommand command)
        {
            System.Diagnostics.Stopwatch executionLogStopWatch = ExecutionLog.StartStopwatch();
            var initialConnectionState = command.Connection.State;
            int? resultsCount = null;
            bool shouldOpenAndClose = IsConectionNotOpened(command);
            try
            {
                if (shouldOpenAndClose)
                    command.Connection.Open();

                var dataTable = NewDataTable();
                using (DbDataReader reader = command.ExecuteReader())
                {
                    dataTable.Load(reader);
                }

                if (ExecutionLog.IsLogEnabled)
                    resultsCount = dataTable.Rows.Count;

                return dataTable;
            }
            catch (Exception exc)
            {
                ThrowExceptionWithCallerMethodName("Executing SQL command exception.", exc, nesting: 1);
                throw;
            }
            finally
            {
                if (shouldOpenAndClose) command.Connection.Close();

                if (ExecutionLog.IsLogEnabled)
                {
                    ExecutionLog.WriteExecutionLog(executionLogStopWatch, command, initialConnectionState, command.Connection.State, LogMethodLevel: 2, CallerMethodLevel: 3, (ExecutionLog.GetParametersInfo(command, new string[] { "Count of results: " + (resultsCount.HasValue ? resultsCount.Value.ToString() : "NULL") }).ToArray()));
                }
            }
        }

        /// <summary>
        /// The table sits in a DataSet with constraints off, so constraints taken from the reader's
        /// schema do not make Load throw on rows that break them.
        /// </summary>
        private static DataTable NewDataTable()
        {
            var dataSet = new DataSet();
            var dataTable = new DataTable();
            dataSet.Tables.Add(dataTable);
            dataSet.EnforceConstraints = false;
            return dataTable;
        }

        /// <summary>
        /// Checks if connection is not opened.
        /// </summary>
        public static bool IsConectionNotOpened(this DbCommand command)
        {
            // Any state other than Open, such as Closed, returns true.
            return command.Connection.State != System.Data.ConnectionState.Open;
        }

        /// <summary>
        /// Converts value to proper type.
        /// </summary>
        public static T ConvertValue<T>(object value)
        {
            // null and DBNull.Value are treated alike.
            bool isNull = (value == null || Convert.IsDBNull(value));
            // NULL cannot become a non-nullable struct, so T int throws InvalidCastException. For
            // int?, string or object it falls through to default(T), which is null.
            if (isNull && Nullable.GetUnderlyingType(typeof(T)) == null && typeof(T).IsValueType)
            {
                throw new InvalidCastException($"Unable to convert NULL to {typeof(T)}.");
            }

            if (!isNull)
            {
                // Each supported type goes through Convert, is boxed, then cast to T. For int?,
                // the boxed int unboxes into int?, so a long 7 gives 7.
                if (typeof(T) == typeof(int) || typeof(T) == typeof(int?)) return (T)(object)Convert.ToInt32(value);
                if (typeof(T) == typeof(string)) return (T)(object)Convert.ToString(value);
                if (typeof(T) == typeof(DateTime) || typeof(T) == typeof(DateTime?)) return (T)(object)Convert.ToDateTime(value);
                if (typeof(T) == typeof(bool) || typeof(T) == typeof(bool?)) return (T)(object)Convert.ToBoolean(value);
                if (typeof(T) == typeof(float) || typeof(T) == typeof(float?)) return (T)(object)Convert.ToSingle(value);
                // object returns the provider's value unchanged.
                if (typeof(T) == typeof(object)) return (T)value;
                if (typeof(T) == typeof(long) || typeof(T) == typeof(long?)) return (T)(object)Convert.ToInt64(value);
                // Any other non-null target, such as decimal or Guid, throws; Field wraps this
                // with the column name.
                throw new NotImplementedException($"Conversion to {typeof(T)} is not implemented.");
            }
            else
            {
                return default(T);
            }

        }

        internal static void ThrowExceptionWithCallerMethodName(string message, Exception exception, int nesting = 0)
        {
            // Frame 0 is this method and frame 1 is its caller, so 2 + nesting skips both, plus
            // nesting more frames, to find the method reported as the caller.
            System.Diagnostics.StackFrame stackFrame = new System.Diagnostics.StackFrame(2 + nesting);
            MethodBase callingMethod = stackFrame.GetMethod();
            var callingMethodName = $"{callingMethod.ReflectedType.FullName}.{callingMethod.Name}";
            // The message holds the caller name and the full text of exception, which is also kept
            // as InnerException.
            throw new Exception($"{message}{Environment.NewLine}Caller method name: {callingMethodName}.{exception}", exception);
        }
    }
}
