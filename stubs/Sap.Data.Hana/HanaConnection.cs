// Stands in for Sap.Data.Hana.HanaConnection (package not served here): a connection to SAP HANA
// that hands its work on to System.Data.Odbc. The SAP HANA connection string is turned into an ODBC one.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.StandIns;

namespace Sap.Data.Hana
{
    public sealed class HanaConnection : DbConnection
    {
        /// <summary>ODBC driver used when the connection string names none (Driver= or DSN= pass through unchanged).</summary>
        public const string OdbcDriver = "HDBODBC";

        // ODBC key for each key of a SAP HANA connection string; other keys pass through as they are.
        private static readonly Dictionary<string, string> OdbcKeys = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["Server"] = "SERVERNODE", ["UserName"] = "UID", ["User ID"] = "UID", ["UserID"] = "UID", ["Password"] = "PWD",
        };

        private readonly OdbcConnection inner = new OdbcConnection();
        private string connectionString = string.Empty;

        public HanaConnection() { }

        public HanaConnection(string connectionString) => ConnectionString = connectionString;

        internal OdbcConnection Inner => inner;

        public override string ConnectionString
        {
            get => connectionString;
            set
            {
                connectionString = value ?? string.Empty;
                inner.ConnectionString = OdbcConnectionString.ToOdbc(connectionString, OdbcDriver, OdbcKeys);
            }
        }

        public override string Database => inner.Database;
        public override string DataSource => inner.DataSource;
        public override string ServerVersion => inner.ServerVersion;
        public override ConnectionState State => inner.State;

        public override void ChangeDatabase(string databaseName) => inner.ChangeDatabase(databaseName);
        public override void Open() => inner.Open();
        public override Task OpenAsync(CancellationToken cancellationToken) => inner.OpenAsync(cancellationToken);
        public override void Close() => inner.Close();

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) =>
            new HanaTransaction(this, inner.BeginTransaction(isolationLevel));

        protected override DbCommand CreateDbCommand() => new HanaCommand { Connection = this };

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
