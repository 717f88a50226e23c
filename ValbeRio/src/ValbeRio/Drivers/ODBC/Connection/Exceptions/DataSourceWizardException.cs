/*
 * Raised when ODBC handle setup or the connection dialog fails, and for several SQLSTATEs.
 */
using System;

namespace ValbeRio.Drivers.ODBC.Connection.Exceptions
{
    internal class DataSourceWizardException : Exception
    {
        public DataSourceWizardException(string msg) : base(msg) { }
    }
}
