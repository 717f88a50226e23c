/*
 * Raised when the connection dialog returns an empty connection string.
 */
using System;

namespace ValbeRio.Drivers.ODBC.Connection.Exceptions
{
    internal class EmptyConnectionStringException : Exception
    {
        public EmptyConnectionStringException(string msg) : base(msg) { }
    }
}
