// Stands in for AdoNetCore.AseClient.AseConnection (package not served here): a connection to SAP ASE
// that hands its work on to System.Data.Odbc. The ASE connection string is turned into an ODBC one.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.StandIns;

namespace AdoNetCore.AseClient
{
    public sealed class AseConnection : DbConnection
    {
        /// <summary>ODBC driver used when the connection string names none (Driver= or DSN= pass through unchanged).</summary>
        public const string OdbcDriver = "Adaptive Server Enterprise";

        // ODBC key for each key of an ASE connection string; other keys pass through as they are.
        private static readonly Dictionary<string, string> OdbcKeys = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["Data Source"] = "Server", ["DataSource"] = "Server", ["Address"] = "Server", ["Addr"] = "Server", ["Network Address"] = "Server",
            ["Initial Catalog"] = "Database", ["User ID"] = "UID", ["UserID"] = "UID", ["User"] = "UID", ["Password"] = "PWD",
        };

        private readonly OdbcConnection inner = new OdbcConnection();
        private string connectionString = string.Empty;

        public AseConnection() { }

        public AseConnection(string connectionString) => ConnectionString = connectionString;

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
            new AseTransaction(this, inner.BeginTransaction(isolationLevel));

        protected override DbCommand CreateDbCommand() => new AseCommand { Connection = this };

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
