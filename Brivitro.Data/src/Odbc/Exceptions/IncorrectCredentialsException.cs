/*
 * Exception type that carries only a message, with no further data.
 */
using System;

namespace Brivitro.Data.Odbc.Exceptions
{
    public class IncorrectCredentialsException : Exception
    {
        public IncorrectCredentialsException(string msg) : base(msg)
        {
        }
    }
}
