// Stand-in for SQL Server Compact's SqlCeConnection: a project file (.sdf) opened as a SQLite database
// through Microsoft.Data.Sqlite. Of the SQL CE connection string only "Data Source" is kept.
using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        private string connectionString = string.Empty;

        static SqlCeConnection()
        {
            // The system's libsqlite3 (no bundled native library is loaded under Mono).
            SQLitePCL.raw.SetProvider(new SQLitePCL.SQLite3Provider_sqlite3());
        }

        public SqlCeConnection()
        {
            Inner = new SqliteConnection();
            Inner.StateChange += (sender, e) => OnStateChange(e);
        }

        public SqlCeConnection(string connectionString) : this()
        {
            ConnectionString = connectionString;
        }

        internal SqliteConnection Inner { get; }

        public override string ConnectionString
        {
            get => connectionString;
            set
            {
                connectionString = value ?? string.Empty;
                Inner.ConnectionString = ToSqlite(connectionString);
            }
        }

        /// <summary>
        /// "Data Source=x.sdf;Password=...;Max Database Size=..." gives "Data Source=x.sdf".
        /// </summary>
        internal static string ToSqlite(string sqlCeConnectionString)
        {
            var source = new DbConnectionStringBuilder { ConnectionString = sqlCeConnectionString };
            var target = new SqliteConnectionStringBuilder();
            foreach (var key in new[] { "Data Source", "DataSource", "File Name" })
            {
                if (source.TryGetValue(key, out var value))
                {
                    target.DataSource = Convert.ToString(value);
                    break;
                }
            }
            return target.ConnectionString;
        }

        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;

        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);
        public override void Open() => Inner.Open();
        public override void Close() => Inner.Close();

        /// <summary>
        /// Unspecified begins a Serializable SQLite transaction, where SQL Server Compact would
        /// begin at ReadCommitted.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
            => new SqlCeTransaction(this, Inner.BeginTransaction(isolationLevel == IsolationLevel.Unspecified ? IsolationLevel.Serializable : isolationLevel));

        protected override DbCommand CreateDbCommand() => new SqlCeCommand { Connection = this };

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
