using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ValbeRio.Drivers.ODBC.Connection
{
    /// <summary>
    /// P/Invoke declarations for odbc32 and user32. Parameter types must match the native ODBC
    /// signatures, because a mismatch here corrupts the stack rather than failing to compile.
    /// </summary>
    static class OdbcWrapper
    {
        //     HandleType: The type of handle for which to return diagnostic information, or zero. The supported value is:SQL_HANDLE_DBC
        //     Handle: A handle of the type indicated by HandleType; the handle indicates the object on which the diagnostic
        //     information is to be returned. This must be a valid handle. If it is not valid, the behavior is undefined.
        //     RecNumber: Identifies the status record from which the application seeks information.
        //         1: Reading variables SQLState, NativeErrorPtr, MessageText.
        //     SQLState: A null-terminated string with length at least 5 characters. May be null.
        //     NativeErrorPtr: A reference to a variable in which to return the native error code.
        //     MessageText: A pointer to a buffer in which to return the text of the message. May be null.
        //     BufferLength: The length of the *MessageText buffer, in characters. May not be zero.
        //     TextLengthPtr: A reference to a variable in which to return the total number of characters (excluding the null-termination character) available to return.
        [DllImport("odbc32.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 SQLGetDiagRec(// in
            Int16 HandleType,
            // in
            IntPtr Handle,
            // in
            UInt16 RecNumber,
            // out
            StringBuilder SQLState,
            // out
            ref Int32 NativeErrorPtr,
            // out
            StringBuilder MessageText,
            // in
            Int16 BufferLength,
            // out
            ref Int16 TextLengthPtr);

        //     EnvironmentHandle: An environment handle.
        //     Direction: Option to get either the next connection or the first connection.
        //         1: Next connection (Useful for accessing all the registered connections)
        //         2: First connection
        //     ServerName: Pointer to a buffer for the data source name.
        //     BufferLength1: Length of Server Name buffer, in bytes.
        //     NameLength1Ptr: Pointer toa buffer in which to return the total number of bytes available to return in
        //         ServerName.
        //     Description: Pointer to a buffer for the driver description.
        //     BufferLength2: Length of Description buffer, in bytes.
        //     DescriptiopnLength2Ptr: Pointer to a buffer in which to return the total
        //         number of bytes available (excluding the null-termination character) to
        //         return in *DescriptionPtr.
        [DllImport("odbc32.dll")]
        public static extern int SQLDataSources(
            // in
            IntPtr EnvironmentHandle,
            // in
            int Direction,
            // out
            StringBuilder ServerName,
            // in
            int ServerNameBufferLenIn,
            // out
            ref int ServerNameBufferLenOut,
            // out
            StringBuilder Driver,
            // in
            int DriverBufferLenIn,
            // out
            ref int DriverBufferLenOut);

        //     EnvironmentHandle: An environment handle.
        //     Direction: Option to get either the next connection or the first connection
        //         1: Next connection (Useful for accessing all the registered connections)
        //         2: First connection
        //     DriverNameBuffer: Pointer to a buffer for the driver name.
        //     DriverNameBufferLenIn: Length of Driver Name buffer, in bytes.
        //     DriverNameBufferLenOut: Pointer toa buffer in which to return the total number of bytes available to return in DriverName.
        //     DriverAttributes: Pointer to a buffer for the driver description and attributes.
        //     DriverAttributesLenIn: Length of DriverAttributes buffer, in bytes.
        //     DriverAttributesLenOut: Pointer to a buffer in which to return the total number of bytes available (excluding the null-termination character) to return in DriverAttributes.
        [DllImport("odbc32.dll")]
        public static extern int SQLDrivers(
            // in
            IntPtr EnvironmentHandle,
            // in
            int Direction,
            // out
            StringBuilder DriverNameBuffer,
            // in
            int DriverNameBufferLenIn,
            // out
            ref int DriverNameBufferLenOut,
            // out
            StringBuilder DriverAttributes,
            // in
            int DriverAttributesLenIn,
            // out
            ref int DriverAttributesLenOut);

        //     EnvironmentHandle: Pointer to a place to return an environment handle.
        [DllImport("odbc32.dll")]
        public static extern int SQLAllocEnv(ref IntPtr EnvironmentHandle);

        //     EnvironmentHandle: An environment handle, returned from a previous call to SQLAllocEnv.
        //     ConnectionHandle: Pointer to a place to returna connectionhandle.
        [DllImport("odbc32.dll")]
        public static extern Int16 SQLAllocConnect(IntPtr EnvironmentHandle, out IntPtr ConnectionHandle);

        //     ConnectionHandle: Connection handle.
        //     WindowHandle: Windowto apply the dialog or wizard.(Winform handle.)
        //     InConnectionBuffer: The connection string. May or may not be null-terminated.
        //         Use empty string to ignore that parameter.
        //     InConnectionBufferLength The length of *InConnectionBuffer, or SQL_NTS if *InConnectionBuffer
        //         is null-terminated.
        //     OutConnectionBuffer The address of a buffer for the completed connection string.
        //     OutConnectionBufferLength:  The length of the *OutConnectionString buffer, in bytes.
        //     OutConnectionStringLength: A pointer to a buffer in which to return the total number
        //         of bytes (excluding the null-termination character) available to return in * OutConnectionString.
        //     DriverCompletion: Flag that indicates whether the Driver Managershould prompt the
        //         user for more connection information.
        //         0: SQL_DRIVER_NOPROMPT (Only use the information in the connection string, and do not display a dialog box)
        //         1: SQL_DRIVER_COMPLETE (Use the information in the InConnectionString parameter to pre-fill the dialog box and prompt only for the missing information)
        //         2: SQL_DRIVER_PROMPT (Always display the dialog box)
        //         3: SQL_DRIVER_COMPLETE_REQUIRED (Prompt only for missing information. Similar to #1 except it doesn't prompt you if you don't have enough information to connect )
        [DllImport("odbc32.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 SQLDriverConnect(
            // in
            IntPtr ConnectionHandle,
            // in
            IntPtr WindowHandle,
            // in
            string InConnectionBuffer,
            // in
            Int16 InConnectionBufferLength,
            // out
            StringBuilder OutConnectionBuffer,
            // out
            Int16 OutConnectionBufferLength,
            // out
            ref Int16 OutConnectionStringLength,
            // in
            UInt16 DriverCompletion);

        /// <summary>
        /// Used as the dialog owner. It returns zero when the calling thread has no active window,
        /// and the dialog then cannot be shown.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetActiveWindow();
    }
}
