/*
 * Returns a BasicReader wrapping the given ODBC connection, exposed only through the IReader
 * interface.
 */
using System.Data.Odbc;
using Brivitro.Data.Odbc.DataCatalog.Providers;

namespace Brivitro.Data.Odbc.DataCatalog
{
    public static class Factory
    {
        public static IReader MakeReader(OdbcConnection connection)
        {
            return new BasicReader(connection);
        }
    }
}
