/*
 * Raised by DataSources when the driver reports SQLSTATE 28000 for rejected credentials.
 */
using System;

namespace ValbeRio.Drivers.ODBC.Connection.Exceptions
{
    internal class IncorrectCredentialsException : Exception
    {
        public IncorrectCredentialsException(string msg) : base(msg) { }
    }
}
