// Stands in for AdoNetCore.AseClient.AseConnection (package not served here): a connection to SAP ASE
// that hands its work on to System.Data.Odbc. The ASE connection string is turned into an ODBC one.
using System;
using System.Collections.Generic;
using Brivitro.StandIns;

namespace AdoNetCore.AseClient
{
    public sealed class AseConnection : OdbcStandInConnection
    {
        /// <summary>ODBC driver used when the connection string names none (Driver= or DSN= pass through unchanged).</summary>
        public const string OdbcDriver = "Adaptive Server Enterprise";

        // ODBC key for each key of an ASE connection string; other keys pass through as they are.
        private static readonly Dictionary<string, string> OdbcKeys = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["Data Source"] = "Server", ["DataSource"] = "Server", ["Address"] = "Server", ["Addr"] = "Server", ["Network Address"] = "Server",
            ["Initial Catalog"] = "Database", ["User ID"] = "UID", ["UserID"] = "UID", ["User"] = "UID", ["Password"] = "PWD",
        };

        public AseConnection() : base(OdbcDriver, OdbcKeys) { }

        public AseConnection(string connectionString) : this() => ConnectionString = connectionString;
    }
}
