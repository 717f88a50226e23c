/*
 * Extension methods that execute a DbCommand and shape its results into a DataTable, scalars,
 * typed value lists or affected-row counts. They open the connection only when it is not already
 * open and close it again afterwards. Each execution path follows the same pattern: start a
 * stopwatch, record the initial connection state, run inside try/catch/finally, and wrap any
 * failure through ThrowExceptionWithCallerMethodName. When ExecutionLog is enabled, each path also
 * writes an entry with the timing, both connection states and a result summary. Cast converts raw
 * column and scalar values for the typed helpers.
 */
using Brivitro.Data.Base.Commands.Results.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;


namespace Brivitro.Data.Sql.Base.Support.Extensions
{
    public static class DbCommandExecuteExtensions
    {
        /// <summary>
        /// Executes commands and manages connection state (it opens and closes connection when it is needed).
        /// </summary>
        public static IEnumerable<int> ExecuteNonQueryManaged(this IEnumerable<DbCommand> commands)
        {
            // The commands run one after another, each managing its own connection; the first
            // failure propagates and the remaining commands are not run.
            var output = new List<int>();
            foreach (var command in commands)
                output.Add(ExecuteNonQueryManagedPrivate(command));
            return output;
        }

        public static bool IsConectionNotOpened(this DbCommand command)
        {
            // Any state other than Open, such as Closed, makes the execute methods open the
            // connection themselves and close it when done.
            return command.Connection.State != ConnectionState.Open;
        }

        public static DataTable Execute(this DbCommand command) =>
            ExecutePrivate(command);
        
        public static DataTable Execute<A1>(this DbCommand command, string param1Name, A1 param1Value)
        {
            // A1 is unconstrained, so this binds to the object overload of AddParameter. A string
            // passed here does not get the fixed-length string setup, while a DateTime below
            // SqlDateTime.MinValue still becomes DateTime2.
            command.AddParameter(param1Name, param1Value);
            return ExecutePrivate(command);
        }

        public static List<T> ExecuteForValues<T>(this DbCommand command, string columnName)
        {
            // Cast supports only int, int?, string, DateTime, bool and bool?. Any other T throws
            // NotImplementedException on the first non-null value, and zero rows give an empty
            // list without calling Cast.
            var dataTable = command.Execute();
            var values = new List<T>();
            foreach (DataRow row in dataTable.Rows)
                values.Add(row[columnName].Cast<T>());
            return values;
        }

        public static bool ExecuteForBoolean(this DbCommand command, string columnName)
        {
            var dataTable = command.Execute();
            // Only the first row is read. Zero rows throw IndexOutOfRangeException and a NULL
            // value throws InvalidCastException, and neither is wrapped by the caller-name helper.
            return (bool)dataTable.Rows[0][columnName];
        }

        public static List<TwoValuesType> ExecuteForValues<TwoValuesType, T1, T2>(this DbCommand command, string firstColumnName, string secondColumnName) where TwoValuesType : TwoValuesResultBase<T1, T2>, new()
        {
            var dataTable = command.Execute();
            var values = new List<TwoValuesType>();
            foreach (DataRow row in dataTable.Rows)
            {
                // One wrapper instance per row, created with its parameterless constructor and
                // filled through the setters.
                var value = new TwoValuesType();
                value.SetFirst(row[firstColumnName].Cast<T1>());
                value.SetSecond(row[secondColumnName].Cast<T2>());
                values.Add(value);
            }
            return values;
        }

        public static List<ThreeValuesType> ExecuteForValues<ThreeValuesType, T1, T2, T3>(this DbCommand command, string firstColumnName, string secondColumnName, string thirdColumnName) where ThreeValuesType : ThreeValuesResultBase<T1, T2, T3>, new()
        {
            var dataTable = command.Execute();
            var values = new List<ThreeValuesType>();
            foreach (DataRow row in dataTable.Rows)
            {
                var value = new ThreeValuesType();
                value.SetFirst(row[firstColumnName].Cast<T1>());
                value.SetSecond(row[secondColumnName].Cast<T2>());
                value.SetThird(row[thirdColumnName].Cast<T3>());
                values.Add(value);
            }
            return values;
        }

        public static object ExecuteScalarManaged(this DbCommand command)
        { 
                // The state is captured before opening, so when this method opens and closes the
                // connection the log shows Closed before and Closed after.
                var initialConnectionState = command.Connection.State;
                object result = null;

                var stopwatch = Log.Execution.ExecutionLog.StartStopwatch();
                var shouldOpenAndClose = command.IsConectionNotOpened();
                try
                {
                    if (shouldOpenAndClose)
                        command.Connection.Open();

                    // With logging off the value is returned directly and result stays null, which
                    // is harmless because the finally block logs only when logging is on.
                    if (!Log.Execution.ExecutionLog.IsLogEnabled)
                        return command.ExecuteScalar();
                    
                    result = command.ExecuteScalar();
                    return result;
                }
                catch (Exception ex)
                {
                    // With nesting 0 the reported method is frame 2: frame 0 is the helper, frame
                    // 1 this method, and frame 2 whoever called ExecuteScalarManaged.
                    ThrowExceptionWithCallerMethodName("Executing scalar SQL command exception.", ex);
                    throw;
                }
                finally
                {
                    // The connection is closed only if this call opened it, so a connection the
                    // caller opened beforehand stays open.
                    if (shouldOpenAndClose)
                        command.Connection.Close();
                    if (Log.Execution.ExecutionLog.IsLogEnabled)
                        Log.Execution.ExecutionLog.WriteExecutionLog(stopwatch, command, initialConnectionState, command.Connection.State, LogMethodLevel: 2, CallerMethodLevel: 3, additionalData: Log.Execution.ExecutionLog.GetParametersInfo(command, "Result: " + (result != null ? result.ToString() : "NULL")).ToArray());
                }
            
        }

        public static T ExecuteScalarManaged<T>(this DbCommand command)
        {
            
                var stopwatch = Log.Execution.ExecutionLog.StartStopwatch();
                var initialConnectionState = command.Connection.State;
                // If execution fails, result keeps default(T), so the log shows 0 for int or NULL
                // for reference and nullable types.
                T result = default;
                var shouldOpenAndClose = command.IsConectionNotOpened();
                try
                {
                    if (shouldOpenAndClose)
                        command.Connection.Open();

                    // Cast maps a null result to default(T); DBNull goes to the Convert call unless
                    // T is nullable.
                    if (!Log.Execution.ExecutionLog.IsLogEnabled)
                        return command.ExecuteScalar().Cast<T>();
                    
                    result = command.ExecuteScalar().Cast<T>();
                    return result;
                }
                catch (Exception ex)
                {
                    ThrowExceptionWithCallerMethodName("Executing scalar SQL command exception.", ex);
                    throw;
                }
                finally
                {
                    if (shouldOpenAndClose)
                        command.Connection.Close();
                    if (Log.Execution.ExecutionLog.IsLogEnabled)
                        Log.Execution.ExecutionLog.WriteExecutionLog(stopwatch, command, initialConnectionState, command.Connection.State, LogMethodLevel: 2, CallerMethodLevel: 3, additionalData: Log.Execution.ExecutionLog.GetParametersInfo(command, "Result: " + (result != null ? result.ToString() : "NULL")).ToArray());
                }
            
        }

        public static int ExecuteNonQueryManaged<A1>(this DbCommand command, string param1Name, A1 param1Value)
        {
            // Binds to the object overload of AddParameter, as in Execute<A1>.
            command.AddParameter(param1Name, param1Value);
            return ExecuteNonQueryManagedPrivate(command);
        }

        /// <summary>
        /// Executes SQL command by invoking ExecuteNonQuery.
        /// </summary>
        public static int ExecuteNonQueryManaged(this DbCommand command) => 
            ExecuteNonQueryManagedPrivate(command);

        /// <summary>
        /// Executes SQL command by invoking ExecuteNonQuery.
        /// </summary>
        public static async Task<int> ExecuteNonQueryManagedAsync(this DbCommand command, CancellationToken cancellationToken) => 
            await ExecuteNonQueryManagedPrivateAsync(command, cancellationToken);

        /// <summary>
        /// Loads the whole result into a DataTable and checks only whether it has a row. Because it
        /// calls ExecutePrivate directly, a failure message names a method one frame further out
        /// than it does for Execute.
        /// </summary>
        public static bool ExecuteForIfExistsManaged(this DbCommand command) => 
            command.ExecutePrivate().Rows.Count > 0;

        /// <summary>
        /// Casts value to T type if value can be casted and returns value; otherwise throws exception or returns default value.
        /// </summary>
        /// <typeparam name="T">Type to which value will be casted</typeparam>
        /// <exception cref="NotImplementedException">Exception is thrown when conversion to T is not mapped.</exception>
        /// <returns>Value casted to T</returns>
        public static T Cast<T>(this object value)
        {
            // Enters the conversions for any non-null value except DBNull with a nullable T.
            // Cast<int?>("5") gives 5, and Cast<int>(DBNull.Value) reaches Convert.ToInt32 and
            // throws InvalidCastException. Cast<string>(DBNull.Value) gives an empty string.
            // Cast<DateTime?> throws NotImplementedException for a date but returns null for
            // DBNull.
            if (value != null && !(value is DBNull && Nullable.GetUnderlyingType(typeof(T)) != null))
            {
                // Convert.ToInt32 rounds fractional values to even, so a decimal 2.5 becomes 2,
                // and it throws OverflowException outside the int range.
                if (typeof(T) == typeof(int) || typeof(T) == typeof(int?))
                    return (T)(object)Convert.ToInt32(value);
                if (typeof(T) == typeof(string))
                    return (T)(object)Convert.ToString(value);
                if (typeof(T) == typeof(DateTime))
                    return (T)(object)Convert.ToDateTime(value);
                if (typeof(T) == typeof(bool) || typeof(T) == typeof(bool?))
                    return (T)(object)Convert.ToBoolean(value);
                throw new NotImplementedException(string.Format("Conversion to {0} is not implemented.", typeof(T)));
            }
            // A C# null, or DBNull when T is nullable, reaches here; for int this gives 0, not null.
            return default(T);
        }

        /// <summary>
        /// Executes wrapped method and catches and rethrows exception with caller method name.
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="exception">Inner exception</param>
        /// <param name="nesting">Nesting from caller of method</param>
        internal static void ThrowExceptionWithCallerMethodName(string message, Exception exception, int nesting = 0)
        {
            // Frame 0 is this helper and frame 1 the method that caught the error, so 2 + nesting
            // names the method one level above it; nesting 1 skips a private worker. The message
            // joins the given text, the reflected type's full name, the method name and the inner
            // exception's full text. The method always ends by throwing.
            var callerMethod = new StackFrame(2 + nesting).GetMethod();
            throw new Exception($"{message}{Environment.NewLine}{string.Format("Caller method name: {0}.{1}.{2}", callerMethod.ReflectedType.FullName, callerMethod.Name, exception)}", exception);
        }

        #region privates methods

        private static DataTable ExecutePrivate(this DbCommand command)
        {
            var stopwatch = Log.Execution.ExecutionLog.StartStopwatch();
            var initialConnectionState = command.Connection.State;
            int? resultsCount = null;
            var shouldOpenAndClose = command.IsConectionNotOpened();
            try
            {
                if (shouldOpenAndClose)
                    command.Connection.Open();

                // Adding the table to a DataSet with EnforceConstraints off lets Load accept rows
                // that would break key or null constraints taken from the reader's schema.
                var dataSet = new DataSet();
                var dataTable = new DataTable();
                dataSet.Tables.Add(dataTable);
                dataSet.EnforceConstraints = false;
                // The reader is disposed before the finally block closes the connection.
                using (var reader = command.ExecuteReader())
                    dataTable.Load(reader);

                // If loading fails, resultsCount stays null and the log shows NULL.
                if (Log.Execution.ExecutionLog.IsLogEnabled)
                    resultsCount = dataTable.Rows.Count;

                return dataTable;
            }
            catch (Exception ex)
            {
                // Nesting 1 skips this private worker, so the message names the caller of the
                // public wrapper, such as the method that called Execute.
                ThrowExceptionWithCallerMethodName("Executing SQL command exception.", ex, 1);
                throw;
            }
            finally
            {
                if (shouldOpenAndClose)
                    command.Connection.Close();
                if (Log.Execution.ExecutionLog.IsLogEnabled)
                    Log.Execution.ExecutionLog.WriteExecutionLog(stopwatch, command, initialConnectionState, command.Connection.State, LogMethodLevel: 2, CallerMethodLevel: 3, additionalData: Log.Execution.ExecutionLog.GetParametersInfo(command, "Count of results: " + (resultsCount.HasValue ? resultsCount.Value.ToString() : "NULL")).ToArray());
            }
        }

        /// <summary>
        /// Shared by the public ExecuteNonQueryManaged overloads; nesting 1 in its catch names the
        /// code that called one of them.
        /// </summary>
        private static int ExecuteNonQueryManagedPrivate(this DbCommand command)
        {
            var stopwatch = Log.Execution.ExecutionLog.StartStopwatch();
            var initialConnectionState = command.Connection.State;
            int? result = null;
            var shouldOpenAndClose = command.IsConectionNotOpened();
            try
            {
                if (shouldOpenAndClose)
                    command.Connection.Open();

                if (!Log.Execution.ExecutionLog.IsLogEnabled)
                    return command.ExecuteNonQuery();
                
                result = command.ExecuteNonQuery();
                return result.Value;
            }
            catch (Exception ex)
            {
                ThrowExceptionWithCallerMethodName("Executing non query SQL command exception.", ex, 1);
                throw;
            }
            finally
            {
                if (shouldOpenAndClose)
                    command.Connection.Close();
                if (Log.Execution.ExecutionLog.IsLogEnabled)
                    Log.Execution.ExecutionLog.WriteExecutionLog(stopwatch, command, initialConnectionState, command.Connection.State, LogMethodLevel: 2, CallerMethodLevel: 3, additionalData: Log.Execution.ExecutionLog.GetParametersInfo(command, "Result: " + (result != null ? result.Value.ToString() : "NULL")).ToArray());
            }
        }

        private static async Task<int> ExecuteNonQueryManagedPrivateAsync(this DbCommand command, CancellationToken cancellationToken)
        {
            var stopwatch = Log.Execution.ExecutionLog.StartStopwatch();
            var initialConnectionState = command.Connection.State;
            int? result = null;
            var shouldOpenAndClose = command.IsConectionNotOpened();
            try
            {
                if (shouldOpenAndClose)
                    await command.Connection.OpenAsync(cancellationToken);
                
                // This check comes after opening, so a cancellation that arrived while the
                // connection was opening stops the command before it runs.
                cancellationToken.ThrowIfCancellationRequested();

                if (!Log.Execution.ExecutionLog.IsLogEnabled)
                    return await command.ExecuteNonQueryAsync(cancellationToken);
                
                var resultInner = await command.ExecuteNonQueryAsync(cancellationToken);
                result = resultInner;
                return result.Value;
            }
            catch (Exception ex)
            {
                // OperationCanceledException is caught here too and rethrown inside a plain
                // Exception, so callers see the cancellation only as the inner exception.
                ThrowExceptionWithCallerMethodName("Executing non query SQL command exception.", ex, 1);
                throw;
            }
            finally
            {
                // Close is synchronous even on this async path.
                if (shouldOpenAndClose)
                    command.Connection.Close();
                if (Log.Execution.ExecutionLog.IsLogEnabled)
                    Log.Execution.ExecutionLog.WriteExecutionLog(stopwatch, command, initialConnectionState, command.Connection.State, LogMethodLevel: 2, CallerMethodLevel: 3, additionalData: Log.Execution.ExecutionLog.GetParametersInfo(command, "Result: " + (result != null ? result.Value.ToString() : "NULL")).ToArray());
            }
        }

        #endregion
    }
}
