// Linked into the ODBC driver stand-ins (AdoNetCore.AseClient, Sap.Data.Hana, Vertica.Data): turns the connection string
// of a driver's own client into an ODBC one. Internal, so each stand-in assembly keeps its own copy unseen by its callers.
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Odbc;

namespace Brivitro.StandIns
{
    internal static class OdbcConnectionString
    {
        /// <summary>
        /// The ODBC connection string for <paramref name="connectionString"/>: <paramref name="odbcDriver"/> with each key
        /// renamed by <paramref name="odbcKeys"/> (other keys pass through as they are). An empty connection string, or one
        /// that names a Driver= or DSN=, is returned unchanged.
        /// </summary>
        internal static string ToOdbc(string connectionString, string odbcDriver, Dictionary<string, string> odbcKeys)
        {
            var source = new DbConnectionStringBuilder { ConnectionString = connectionString };
            if (source.Count == 0 || source.ContainsKey("Driver") || source.ContainsKey("DSN")) return connectionString;
            var odbc = new OdbcConnectionStringBuilder { Driver = odbcDriver };
            foreach (string key in source.Keys)
                odbc[odbcKeys.TryGetValue(key, out var odbcKey) ? odbcKey : key] = source[key];
            return odbc.ConnectionString;
        }
    }
}
