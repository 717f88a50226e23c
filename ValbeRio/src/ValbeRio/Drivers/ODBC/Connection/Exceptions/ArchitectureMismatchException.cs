/*
 * Raised by DataSources for SQLSTATE IM014, a driver and application architecture mismatch.
 */
using System;

namespace ValbeRio.Drivers.ODBC.Connection.Exceptions
{
    internal class ArchitectureMismatchException : Exception
    {
        public ArchitectureMismatchException(string msg) : base(msg) { }
    }
}
