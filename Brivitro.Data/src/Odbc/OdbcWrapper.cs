/*
 * Declares ODBC return codes, handle types, attribute and option constants, and P/Invoke bindings
 * into odbc32.dll and user32.dll. Callers allocate handles with SQLAllocHandle, set environment
 * attributes, connect or list drivers, read diagnostics on failure, and release handles with
 * SQLFreeHandle. The bindings resolve only on Windows, where these DLLs exist.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Brivitro.Data.Odbc
{
    public static class OdbcWrapper
    {
        /// <summary>
        /// Native return codes. Values 0 and 1 both mean the call worked, and 100 means nothing
        /// more to fetch.
        /// </summary>
        public const short SQL_SUCCESS = 0;
        public const short SQL_SUCCESS_WITH_INFO = 1;
        public const short SQL_STILL_EXECUTING = 2;
        public const short SQL_NO_DATA = 100;
        public const short SQL_ERROR = -1;
        public const short SQL_INVALID_HANDLE = -2;

        public const short SQL_HANDLE_ENV = 1;
        public const short SQL_HANDLE_DBC = 2;
        public const short SQL_HANDLE_STMT = 3;
        public const short SQL_HANDLE_DESC = 4;

        /// <summary>
        /// DriverCompletion choices for SQLDriverConnect. Every value except NOPROMPT may show a
        /// dialog, which needs a window handle.
        /// </summary>
        public const UInt16 SQL_DRIVER_NOPROMPT = 0;
        public const UInt16 SQL_DRIVER_COMPLETE = 1;
        public const UInt16 SQL_DRIVER_PROMPT = 2;
        public const UInt16 SQL_DRIVER_COMPLETE_REQUIRED = 3;

        public const short SQL_NO_NULLS = 0;
        public const short SQL_NULLABLE = 1;
        public const short SQL_NULLABLE_UNKNOWN = 2;

        /// <summary>
        /// SQL_ATTR_ODBC_VERSION with SQL_OV_ODBC3 sets the environment to ODBC 3 behaviour.
        /// </summary>
        public const Int16 SQL_ATTR_ODBC_VERSION = 200;
        public const Int16 SQL_OV_ODBC3 = 3;
        public const Int16 SQL_ATTR_CONNECTION_POOLING = 201;
        public const Int16 SQL_ATTR_CP_MATCH = 202;

        /// <summary>
        /// Direction values for SQLDrivers: FIRST restarts the driver list, NEXT continues it.
        /// </summary>
        public const UInt16 SQL_FETCH_NEXT = 1;
        public const UInt16 SQL_FETCH_FIRST = 2;

        /// <summary>
        /// The new handle is written through OutputHandlePtr, so only read it when the return code
        /// signals success.
        /// </summary>
        [DllImport("odbc32.dll")]
        public static extern short SQLAllocHandle(short HandleType,
            IntPtr InputHandle, ref IntPtr OutputHandlePtr);

        [DllImport("odbc32.dll")]
        public static extern short SQLFreeHandle(Int16 HandleType, IntPtr Handle);

        [DllImport("odbc32.dll")]
        public static extern short SQLDriverConnect(
            IntPtr ConnectionHandle,
            IntPtr WindowHandle,
                string InConnectionString,
                short StringLength1,
                StringBuilder OutConnectionString,
                short BufferLength,
                ref short StringLength2Ptr,
                UInt16 DriverCompletion);

        [DllImport("odbc32.dll")]
        public static extern short SQLDisconnect(IntPtr ConnectionHandle);

        /// <summary>
        /// SQLState and MessageText must be preallocated StringBuilders; BufferLength tells the
        /// driver how much of MessageText it may fill.
        /// </summary>
        [DllImport("odbc32.dll")]
        public static extern short SQLGetDiagRec(short HandleType,
            IntPtr Handle,
            short RecNumber,
            StringBuilder SQLState,
            ref long NativeErrorPtr,
            StringBuilder MessageText,
            short BufferLength,
            ref short TextLengthPtr);

        /// <summary>
        /// ODBC carries integer attribute values in the pointer argument itself, so the short is
        /// widened to an IntPtr. For example, SQL_OV_ODBC3 is passed as a pointer whose value is 3,
        /// not a pointer to a 3.
        /// </summary>
        public static short SQLSetEnvAttr(IntPtr EnvironmentHandle, short Attribute, short ValuePtr, short StringLength)
        {
            return SQLSetEnvAttrNative(EnvironmentHandle, Attribute, new IntPtr(ValuePtr), StringLength);
        }

        [DllImport("odbc32.dll", EntryPoint = "SQLSetEnvAttr")]
        private static extern short SQLSetEnvAttrNative(IntPtr EnvironmentHandle, int Attribute, IntPtr ValuePtr, int StringLength);

        [DllImport("odbc32.dll")]
        public static extern short SQLDrivers(IntPtr EnvironmentHandle, ushort Direction, StringBuilder DriverDescription, short BufferLength1, ref short DescriptionLengthPtr,
           StringBuilder DriverAttributes, short BufferLength2, ref short AttributesLengthPtr);

        /// <summary>
        /// Returns the active window of the calling thread, a value suited to SQLDriverConnect's
        /// WindowHandle when prompting.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetActiveWindow();
    }
}
