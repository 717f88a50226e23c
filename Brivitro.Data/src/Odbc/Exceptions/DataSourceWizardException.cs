/*
 * Exception type that carries only a message, with no further data.
 */
using System;

namespace Brivitro.Data.Odbc.Exceptions
{
    public class DataSourceWizardException : Exception
    {
        public DataSourceWizardException(string msg) : base(msg)
        {
        }
    }
}
