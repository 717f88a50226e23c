/*
 * Talks to the ODBC driver manager in odbc32.dll through OdbcWrapper to list installed driver
 * names and to show the driver manager's connection dialog, returning the connection string the
 * user builds there. Each public method allocates its own environment handle and then a connection
 * handle on it, and frees both in a finally block, connection first and then environment. Native
 * calls report a short return code, and ThrowIfError turns an SQL_ERROR result into a typed
 * exception by reading the first diagnostic record's SQLSTATE. Handles are never kept between
 * calls.
 */
using ValbeRio.Drivers.ODBC.Connection.Exceptions;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace ValbeRio.Drivers.ODBC.Connection
{
    internal class DataSources
    {
        /// <summary>
        /// Values for the DriverCompletion argument of SQLDriverConnect; only SQL_DRIVER_PROMPT is
        /// passed in this class.
        /// </summary>
        private const UInt16 SQL_DRIVER_NOPROMPT = 0;
        /* show completion dialog */
        private const UInt16 SQL_DRIVER_COMPLETE = 1;
        /* force prompting for all missing parameters (including those supplied) */
        private const UInt16 SQL_DRIVER_PROMPT = 2;
        /* fail if any missing or supplied parameters are invalid
           show completion dialog only if complete connection string not supplied */
        private const UInt16 SQL_DRIVER_COMPLETE_REQUIRED = 3;

        /// <summary>
        /// ODBC return codes compared against native results; only SQL_SUCCESS,
        /// SQL_SUCCESS_WITH_INFO and SQL_ERROR drive decisions here.
        /// </summary>
        private const Int16 SQL_SUCCESS = 0;
        private const Int16 SQL_SUCCESS_WITH_INFO = 1;
        private const Int16 SQL_STILL_EXECUTING = 2;
        private const Int16 SQL_NEED_DATA = 99;
        private const Int16 SQL_NO_DATA = 100;
        private const Int16 SQL_ERROR = -1;
        private const Int16 SQL_INVALID_HANDLE = -2;
        /// <summary>
        /// Handle type codes passed to SQLFreeHandle and SQLGetDiagRec.
        /// </summary>
        private const Int16 SQL_HANDLE_ENV = 1;
        private const Int16 SQL_HANDLE_DBC = 2;

        /// <summary>
        /// Direction 1 fetches the next entry, and on a fresh environment handle the first call
        /// starts at the first driver.
        /// </summary>
        private const int SQL_FETCH_NEXT = 1;

        [DllImport("odbc32.dll")]
        private static extern Int16 SQLDisconnect(IntPtr connectionHandle);

        [DllImport("odbc32.dll")]
        private static extern Int16 SQLFreeHandle(Int16 handleType, IntPtr handle);

        public static IEnumerable<string> GetDrivers()
        {
            IntPtr envHandle = GetEnvHandler();
            IntPtr connectionHandle = GetConnectionHandler(envHandle);
            StringBuilder driverNameBuffer = new StringBuilder(1024);
            int driverNameBufferLenOut = 0, driverDescriptionBufferLenOut = 0;
            // The description buffer is null with length 0, so only driver names are fetched; the
            // same 1024-character name buffer is overwritten on each call.
            int ret = OdbcWrapper.SQLDrivers(envHandle, SQL_FETCH_NEXT, driverNameBuffer, 1024, ref driverNameBufferLenOut,
                null, 0, ref driverDescriptionBufferLenOut);
            List<string> drivers = new List<string>();
            // The loop runs only while the result is exactly SQL_SUCCESS, so SQL_NO_DATA (100)
            // after the last driver ends it and then passes ThrowIfError without throwing.
            while (ret == SQL_SUCCESS)
            {
                drivers.Add(driverNameBuffer.ToString());
                ret = OdbcWrapper.SQLDrivers(envHandle, SQL_FETCH_NEXT, driverNameBuffer, 1024, ref driverNameBufferLenOut,
                null, 0, ref driverDescriptionBufferLenOut);
            }
            try
            {
                ThrowIfError(ret, connectionHandle);
            }
            finally
            {
                // The connection handle is freed before the environment it was allocated from.
                SQLFreeHandle(SQL_HANDLE_DBC, connectionHandle);
                SQLFreeHandle(SQL_HANDLE_ENV, envHandle);
            }
            return drivers;
        }

        public static string ConnectionStringWizard()
        {
            IntPtr envHandle = GetEnvHandler();
            IntPtr connectionHandle = GetConnectionHandler(envHandle);
            StringBuilder outConnectionBuffer = new StringBuilder(1024);
            Int16 outConnectionStringLength = 0;

            try
            {
                // An empty input string of length 0 with SQL_DRIVER_PROMPT always shows the
                // dialog, owned by the currently active window, and the completed connection
                // string is written into the 1024-character buffer.
                ThrowIfError(OdbcWrapper.SQLDriverConnect(connectionHandle, OdbcWrapper.GetActiveWindow(), String.Empty,
                    0, outConnectionBuffer, 1024, ref outConnectionStringLength, SQL_DRIVER_PROMPT), connectionHandle);

                // A non-error return can still leave the buffer empty, for example SQL_NO_DATA
                // when the dialog is cancelled, and that case is reported separately.
                if (outConnectionBuffer == null || outConnectionBuffer.Length == 0)
                    throw new EmptyConnectionStringException("ODBC Data Source wizard was aborted or incorrect credentials was specified.");

                return outConnectionBuffer.ToString();
            }
            finally
            {
                // Disconnect runs even when the connect failed, and it must come before the
                // connection handle is freed.
                SQLDisconnect(connectionHandle);
                SQLFreeHandle(SQL_HANDLE_DBC, connectionHandle);
                SQLFreeHandle(SQL_HANDLE_ENV, envHandle);
            }
        }

        /// <summary>
        /// Treats success with informational diagnostics the same as plain success.
        /// </summary>
        private static bool IsOK(int ret)
        {
            return ret == SQL_SUCCESS || ret == SQL_SUCCESS_WITH_INFO;
        }

        private static IntPtr GetEnvHandler()
        {
            IntPtr environmentHandle = IntPtr.Zero;
            // Any failure to allocate the environment is reported as DataSourceWizardException,
            // and no handle is returned.
            if (!IsOK(OdbcWrapper.SQLAllocEnv(ref environmentHandle))) throw new DataSourceWizardException("Error while initializing ODBC Data Source environment.");
            return environmentHandle;
        }

        private static IntPtr GetConnectionHandler(IntPtr envHandler)
        {
            IntPtr connectionHandle = IntPtr.Zero;
            // Requires a valid environment handle from GetEnvHandler.
            if (!IsOK(OdbcWrapper.SQLAllocConnect(envHandler, out connectionHandle))) throw new DataSourceWizardException("Error while initializing ODBC Data Source connection.");
            return connectionHandle;
        }

        /// <summary>
        /// Acts only on SQL_ERROR (-1). Other codes return silently, including SQL_NO_DATA and
        /// SQL_INVALID_HANDLE.
        /// </summary>
        private static void ThrowIfError(int ret, IntPtr connectionHandle)
        {
            if (ret == SQL_ERROR)
            {
                StringBuilder sqlState = new StringBuilder(10);
                Int32 nativeError = 0;
                StringBuilder messageText = new StringBuilder(1024);
                Int16 textLengthPtr = 0;
                // Reads diagnostic record 1 from the connection handle. The 10-character state
                // buffer holds the 5-character SQLSTATE plus its terminator.
                OdbcWrapper.SQLGetDiagRec(SQL_HANDLE_DBC, connectionHandle, 1, sqlState, ref nativeError, messageText, 1024, ref textLengthPtr);
                // Maps the SQLSTATE to an exception type; for example, ret -1 with state "28000"
                // throws IncorrectCredentialsException.
                switch (sqlState.ToString())
                {
                    case "S1009":
                        throw new DataSourceWizardException("ODBC Data Source wizard can not be launched, probably it can not bind to the active window.");
                    case "IM014":
                        throw new ArchitectureMismatchException("The specified DSN contains an architecture mismatch between the Driver and Application. Make sure that you're running Brivitro in the same architecture as the DSN driver.");
                    case "28000":
                        throw new IncorrectCredentialsException("Incorrect credentials was specified.");
                    case "01004":
                        // The stated limit of 1024 matches the output buffer size used in
                        // ConnectionStringWizard.
                        throw new DataSourceWizardException(String.Format("The connection string was too large and was truncated. Connection string length can not exceed the {0} characters.", 1024));
                    case "01S08":
                        throw new DataSourceWizardException("Error while saving the DSN file. The .dsn file was not saved.");
                    case "08001":
                    case "08002":
                    case "08004":
                        throw new NetworkException("The driver was unable to establish a connection with the data source.");
                    case "HYT00":
                    case "HYT01":
                        throw new NetworkException("The connection timeout period expired before the data source responded to the request.");
                    default:
                        // Any unlisted SQLSTATE surfaces the driver's own message text.
                        throw new UnknownConnectionException(messageText.ToString());
                }
            }
        }
    }
}
