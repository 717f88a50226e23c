// Stand-in for SQL Server's client (SqlConnection), handing on to PostgreSQL: keeps the SQL Server style
// connection string it is given and opens an Npgsql connection with the PostgreSQL one mapped from it
// (Data Source host,port -> Host/Port, Initial Catalog -> Database, User ID/Password, search path dbo).
using System;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Npgsql;

namespace Microsoft.Data.SqlClient
{
    public sealed class SqlConnection : DbConnection
    {
        private string connectionString = string.Empty;
        private string dataSource = string.Empty;

        static SqlConnection()
        {
            PostgresConnectionString.ApplySwitches();
        }

        public SqlConnection()
        {
            Inner = new NpgsqlConnection();
            Inner.StateChange += (sender, e) => OnStateChange(e);
        }

        public SqlConnection(string connectionString)
            : this()
        {
            ConnectionString = connectionString;
        }

        internal NpgsqlConnection Inner { get; }

        /// <summary>Set by "Multiple Active Result Sets=True": SqlCommand then reads results ahead.</summary>
        internal bool MultipleActiveResultSets { get; private set; }

        public override string ConnectionString
        {
            // The string comes back as given, password included, even after Open; SqlClient drops
            // the password once opened unless Persist Security Info is true.
            get => connectionString;
            set
            {
                var builder = new SqlConnectionStringBuilder(value ?? string.Empty);
                Inner.ConnectionString = PostgresConnectionString.FromSqlServer(builder);
                connectionString = value ?? string.Empty;
                dataSource = builder.DataSource;
                MultipleActiveResultSets = builder.MultipleActiveResultSets;
            }
        }

        public override string Database => Inner.Database;

        public override string DataSource => dataSource;

        /// <summary>
        /// This is the PostgreSQL server's version string, not in SQL Server's form.
        /// </summary>
        public override string ServerVersion => Inner.ServerVersion;

        public override int ConnectionTimeout => Inner.ConnectionTimeout;

        public override ConnectionState State => Inner.State;

        public override void Open() => SqlException.Run(() => Inner.Open(), this);

        public override Task OpenAsync(CancellationToken cancellationToken) => SqlException.RunAsync(() => Inner.OpenAsync(cancellationToken), this);

        public override void Close() => Inner.Close();

        public override void ChangeDatabase(string database) => SqlException.Run(() => Inner.ChangeDatabase(database), this);

        public new SqlTransaction BeginTransaction() => BeginTransaction(IsolationLevel.Unspecified);

        public new SqlTransaction BeginTransaction(IsolationLevel isolationLevel) => SqlException.Run(() => new SqlTransaction(this, Inner.BeginTransaction(isolationLevel)), this);

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => BeginTransaction(isolationLevel);

        public new SqlCommand CreateCommand() => new SqlCommand { Connection = this };

        protected override DbCommand CreateDbCommand() => CreateCommand();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
