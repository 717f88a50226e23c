/*
 * Raised for the connection failure and timeout SQLSTATEs 08001, 08002, 08004, HYT00 and HYT01.
 */
using System;

namespace ValbeRio.Drivers.ODBC.Connection.Exceptions
{
    internal class NetworkException : Exception
    {
        public NetworkException(string msg) : base(msg) { }
    }
}
