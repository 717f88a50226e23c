// Stands in for Vertica.Data.VerticaClient.VerticaConnection (package not served here): a connection to Vertica
// that hands its work on to System.Data.Odbc. The Vertica connection string is turned into an ODBC one.
using System;
using System.Collections.Generic;
using Brivitro.StandIns;

namespace Vertica.Data.VerticaClient
{
    public sealed class VerticaConnection : OdbcStandInConnection
    {
        /// <summary>ODBC driver used when the connection string names none (Driver= or DSN= pass through unchanged).</summary>
        public const string OdbcDriver = "Vertica";

        // ODBC key for each key of a Vertica connection string; other keys pass through as they are.
        private static readonly Dictionary<string, string> OdbcKeys = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["Host"] = "Servername", ["User"] = "UID", ["User ID"] = "UID", ["Password"] = "PWD",
        };

        public VerticaConnection() : base(OdbcDriver, OdbcKeys) { }

        public VerticaConnection(string connectionString) : this() => ConnectionString = connectionString;
    }
}
