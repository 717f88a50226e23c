/*
 * DataSources throws this when the ODBC dialog is cancelled or returns nothing.
 */
using System;

namespace Brivitro.Data.Odbc.Exceptions
{
    public class EmptyConnectionStringException : Exception
    {
        public EmptyConnectionStringException(string msg) : base(msg)
        {
        }
    }
}
