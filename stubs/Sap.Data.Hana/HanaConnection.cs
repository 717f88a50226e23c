// Stands in for Sap.Data.Hana.HanaConnection (package not served here): a connection to SAP HANA
// that hands its work on to System.Data.Odbc. The SAP HANA connection string is turned into an ODBC one.
using System;
using System.Collections.Generic;
using Brivitro.StandIns;

namespace Sap.Data.Hana
{
    public sealed class HanaConnection : OdbcStandInConnection
    {
        /// <summary>ODBC driver used when the connection string names none (Driver= or DSN= pass through unchanged).</summary>
        public const string OdbcDriver = "HDBODBC";

        // ODBC key for each key of a SAP HANA connection string; other keys pass through as they are.
        private static readonly Dictionary<string, string> OdbcKeys = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["Server"] = "SERVERNODE", ["UserName"] = "UID", ["User ID"] = "UID", ["UserID"] = "UID", ["Password"] = "PWD",
        };

        public HanaConnection() : base(OdbcDriver, OdbcKeys) { }

        public HanaConnection(string connectionString) : this() => ConnectionString = connectionString;
    }
}
