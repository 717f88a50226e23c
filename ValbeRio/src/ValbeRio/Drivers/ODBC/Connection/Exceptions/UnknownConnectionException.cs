/*
 * Raised for any other ODBC error and carries the driver's diagnostic message.
 */
using System;

namespace ValbeRio.Drivers.ODBC.Connection.Exceptions
{
    internal class UnknownConnectionException : Exception
    {
        public UnknownConnectionException(string msg) : base(msg) { }
    }
}
