/*
 * DataSources throws this with the first ODBC diagnostic message of a failed call.
 */
using System;

namespace Brivitro.Data.Odbc.Exceptions
{
    public class UnknownConnectionException : Exception
    {
        public UnknownConnectionException(string msg) : base(msg)
        {
        }
    }
}
