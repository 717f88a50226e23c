/*
 * Exception type that carries only a message, with no further data.
 */
using System;

namespace Brivitro.Data.Odbc.Exceptions
{
    public class ArchitectureMismatchException : Exception
    {
        public ArchitectureMismatchException(string msg) : base(msg)
        {
        }
    }
}
