// Stands in for Vertica.Data.VerticaClient.VerticaConnection (package not served here): a connection to Vertica
// that hands its work on to System.Data.Odbc. The Vertica connection string is turned into an ODBC one.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.StandIns;

namespace Vertica.Data.VerticaClient
{
    public sealed class VerticaConnection : DbConnection
    {
        /// <summary>ODBC driver used when the connection string names none (Driver= or DSN= pass through unchanged).</summary>
        public const string OdbcDriver = "Vertica";

        // ODBC key for each key of a Vertica connection string; other keys pass through as they are.
        private static readonly Dictionary<string, string> OdbcKeys = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["Host"] = "Servername", ["User"] = "UID", ["User ID"] = "UID", ["Password"] = "PWD",
        };

        private readonly OdbcConnection inner = new OdbcConnection();
        private string connectionString = string.Empty;

        public VerticaConnection() { }

        public VerticaConnection(string connectionString) => ConnectionString = connectionString;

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
            new VerticaTransaction(this, inner.BeginTransaction(isolationLevel));

        protected override DbCommand CreateDbCommand() => new VerticaCommand { Connection = this };

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
