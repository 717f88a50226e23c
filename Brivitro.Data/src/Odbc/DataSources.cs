/*
 * Wraps native ODBC calls to run the driver connection dialog and to list the installed drivers.
 * Each public path allocates a fresh environment handle and sets it to ODBC 3. It then allocates a
 * connection handle, does its work, and frees the handles on every exit, connection handle before
 * environment handle. A failed call becomes an UnknownConnectionException carrying the first
 * diagnostic message. A cancelled or empty dialog raises EmptyConnectionStringException.
 */
using System;
using Brivitro.Data.Odbc.Exceptions;
using System.Text;
using System.Collections.Generic;

namespace Brivitro.Data.Odbc
{
    public class DataSources
    {
        /// <summary>
        /// Size in characters of the buffers for the connection string, the diagnostic message and
        /// the driver name; the driver manager truncates longer output to fit.
        /// </summary>
        private const short BufferLength = 1024;

        /// <summary>
        /// SQL_SUCCESS_WITH_INFO also counts as success, so warnings are not treated as errors.
        /// </summary>
        private static bool IsOK(int ret) { return ret == OdbcWrapper.SQL_SUCCESS || ret == OdbcWrapper.SQL_SUCCESS_WITH_INFO; }

        /// <summary>
        /// Gets new environment handle
        /// </summary>
        /// <returns></returns>
        private static IntPtr GetEnvironmentHandle()
        {
            IntPtr environmentHandle = IntPtr.Zero;

            if (!IsOK(
                OdbcWrapper.SQLAllocHandle(OdbcWrapper.SQL_HANDLE_ENV,
                                           IntPtr.Zero,
                                           ref environmentHandle)))
            {
                // Diagnostics are requested with a null handle here because no environment handle
                // exists yet to query.
                var e = GetErrorException(OdbcWrapper.SQL_HANDLE_ENV, IntPtr.Zero);

                // Free ODBC handles and exit
                OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_ENV, environmentHandle);

                throw e;
            }

            return environmentHandle;
        }

        /// <summary>
        /// Sets major version to ODBC 3.0 and gets new connection handle
        /// </summary>
        /// <param name="envHandle"></param>
        /// <returns></returns>
        private static IntPtr GetConnectionHandle(IntPtr envHandle)
        {
            // ODBC requires the version attribute to be set before any connection handle is
            // allocated from this environment, so this step must come first.
            if (!IsOK(
                OdbcWrapper.SQLSetEnvAttr(envHandle,
                                           OdbcWrapper.SQL_ATTR_ODBC_VERSION,
                                           OdbcWrapper.SQL_OV_ODBC3, 0)))
            {
                var e = GetErrorException(OdbcWrapper.SQL_HANDLE_ENV, envHandle);

                // Free ODBC handles and exit
                OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_ENV, envHandle);

                throw e;
            }

            IntPtr connectionHandle = IntPtr.Zero;

            if (!IsOK(
                OdbcWrapper.SQLAllocHandle(OdbcWrapper.SQL_HANDLE_DBC,
                                           envHandle,
                                           ref connectionHandle)))
            {
                // On failure only the environment handle is freed, since no connection handle was
                // created.
                var e = GetErrorException(OdbcWrapper.SQL_HANDLE_ENV, envHandle);
                OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_ENV, envHandle);
                throw e;
            }

            return connectionHandle;
        }

        /// <summary>
        /// Runs Microsoft ODBC connection wizard.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        private static string DriverConnect(string connectionString = null)
        {
            IntPtr envHandle = GetEnvironmentHandle();
            IntPtr connHandle = GetConnectionHandle(envHandle);
            // The active window becomes the parent of the driver's dialog.
            IntPtr windowHandle = OdbcWrapper.GetActiveWindow();
            StringBuilder resultConnectionString = new StringBuilder(BufferLength);
            short resultConnectionStringLength = 0;

            // A null input is sent as an empty string so that its length can be passed.
            if (connectionString is null)
            {
                connectionString = string.Empty;
            }

            const int SQL_DRIVER_COMPLETE_REQUIRED = 3;
            const int SQL_DRIVER_COMPLETE = 2;
            const int SQL_NO_DATA = 100;

            // An empty input selects SQL_DRIVER_COMPLETE and a non-empty one selects
            // SQL_DRIVER_COMPLETE_REQUIRED, under which the dialog asks only for required
            // information that is still missing. The completed string is written into the buffer,
            // up to BufferLength characters.
            int r = OdbcWrapper.SQLDriverConnect(connHandle,
                                                  windowHandle,
                                                  connectionString,
                                                  (short)connectionString.Length,
                                                  resultConnectionString,
                                                  BufferLength,
                                                  ref resultConnectionStringLength,
                                                  string.IsNullOrEmpty(connectionString) ? (ushort)SQL_DRIVER_COMPLETE : (ushort)SQL_DRIVER_COMPLETE_REQUIRED);
            // SQL_NO_DATA means the user cancelled the dialog, so the handles are released before
            // the exception is thrown.
            if (r == SQL_NO_DATA)
            {
                OdbcWrapper.SQLDisconnect(connHandle);
                OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_DBC, connHandle);
                OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_ENV, envHandle);
                throw new EmptyConnectionStringException("ODBC Data Source wizard was cancelled.");
            }
            // Diagnostics are read from the connection handle before it is freed, because freeing
            // the handle discards them.
            if (!IsOK(r))
            {
                var e = GetErrorException(OdbcWrapper.SQL_HANDLE_DBC, connHandle);
                OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_DBC, connHandle);
                OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_ENV, envHandle);
                throw e;
            }

            // A successful call leaves the connection open, so it is disconnected before the
            // connection handle and then the environment handle are freed.
            OdbcWrapper.SQLDisconnect(connHandle);
            OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_DBC, connHandle);
            OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_ENV, envHandle);
            // An empty result counts as an abort even when the call reported success.
            if (resultConnectionString == null || resultConnectionString.Length == 0)
            {
                throw new EmptyConnectionStringException(
                    "ODBC Data Source wizard was aborted or incorrect credentials was specified.");
            }

            return resultConnectionString.ToString();
        }

        /// <summary>
        /// Gets proper ODBC exception basing on handle and type.
        /// </summary>
        /// <param name="handleType"></param>
        /// <param name="handle"></param>
        /// <returns></returns>
        private static Exception GetErrorException(short handleType, IntPtr handle)
        {
            // Only the first diagnostic record is read. The returned exception carries the message
            // text alone, whatever the SQLSTATE is.
            StringBuilder state = new StringBuilder(10);
            long nativeError = 0;
            StringBuilder errorMessage = new StringBuilder(BufferLength);
            short bufferLength = 0;

            OdbcWrapper.SQLGetDiagRec(handleType,
                                       handle,
                                       1,
                                       state,
                                       ref nativeError,
                                       errorMessage,
                                       BufferLength,
                                       ref bufferLength);
            string msg = state.ToString();

            return new UnknownConnectionException(errorMessage.ToString());
        }

        /// <summary>
        /// Runs ODBC connection wizard and gets connection string from it.
        /// Returns connection string or throws EmptyConnectionStringException if wizard was cancelled.
        /// </summary>
        /// <returns></returns>
        public static string ConnectionStringWizard()
        {
            return DriverConnect(null);
        }

        /// <summary>
        /// Gets connection string by running connection wizard.
        /// Returns connection string or throws EmptyConnectionStringException if wizard was cancelled.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public static string CompleteConnectionString(string connectionString)
        {
            return DriverConnect(connectionString);
        }

        /// <summary>
        /// Gets all installed drivers in the system.
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<string> GetDrivers()
        {
            // SQLDrivers walks the list of installed drivers on the environment handle, returning
            // one name per SQL_FETCH_NEXT call; descriptions are not requested, so a null buffer
            // and a zero length are passed.
            const ushort SQL_FETCH_NEXT = 1;
            const ushort SQL_NO_DATA = 100;

            IntPtr envHandle = GetEnvironmentHandle();
            IntPtr connHandle = GetConnectionHandle(envHandle);

            ushort direction = SQL_FETCH_NEXT;
            StringBuilder driverName = new StringBuilder(BufferLength);
            short driverNameLength = 0;
            short descriptionLength = 0;

            int result = OdbcWrapper.SQLDrivers(envHandle,
                                                 direction,
                                                 driverName,
                                                 BufferLength,
                                                 ref driverNameLength,
                                                 null,
                                                 0,
                                                 ref descriptionLength);

            List<string> drivers = new List<string>();

            // The loop continues only on plain SQL_SUCCESS. SQL_NO_DATA marks the normal end of
            // the list, while any other code, including SQL_SUCCESS_WITH_INFO, stops the loop and
            // is turned into an exception below.
            while (result == OdbcWrapper.SQL_SUCCESS)
            {
                drivers.Add(driverName.ToString());
                result = OdbcWrapper.SQLDrivers(envHandle,
                                                 direction,
                                                 driverName,
                                                 BufferLength,
                                                 ref driverNameLength,
                                                 null,
                                                 0,
                                                 ref descriptionLength);
            }
            if (result != SQL_NO_DATA)
            {
                var e = GetErrorException(OdbcWrapper.SQL_HANDLE_DBC, connHandle);
                OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_DBC, connHandle);
                OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_ENV, envHandle);
                throw e;
            }
            OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_DBC, connHandle);
            OdbcWrapper.SQLFreeHandle(OdbcWrapper.SQL_HANDLE_ENV, envHandle);
            return drivers;
        }
    }
}
