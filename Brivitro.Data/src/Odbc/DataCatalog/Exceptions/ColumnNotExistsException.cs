/*
 * Exception raised when none of several alternative column names exists in an ODBC schema row. Its
 * private constructor forces creation through Make.
 */
using System;
using System.Linq;

namespace Brivitro.Data.Odbc.DataCatalog.Exceptions
{
    class ColumnNotExistsException : Exception
    {
        private ColumnNotExistsException(string msg) : base(msg)
        {
        }

        public static ColumnNotExistsException Make(string schema, string[] names)
        {
            // For a table named Tables and the names TABLE_NAME and TABLENAME, the message reads
            // Column ('TABLE_NAME', 'TABLENAME') not found in the 'Tables' ODBC schema.
            string names2 = String.Join("', '", names);
            return new ColumnNotExistsException(
                $"Column ('{names2}') not found in the '{schema}' ODBC schema."
            );
        }
    }
}
