/*
 * Exception type that carries only a message, with no further data.
 */
using System;

namespace Brivitro.Data.Odbc.Exceptions
{
    public class NetworkException : Exception
    {
        public NetworkException(string msg) : base(msg)
        {
        }
    }
}
