// Linked into the ODBC driver stand-ins (AdoNetCore.AseClient, Sap.Data.Hana, Vertica.Data): the connection, command and
// transaction of a driver's own client, handing their work on to System.Data.Odbc. The connection is the base of each
// stand-in's own connection class (AseConnection, HanaConnection, VerticaConnection); the command and transaction are
// internal to each stand-in assembly.
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.StandIns
{
    public abstract class OdbcStandInConnection : DbConnection
    {
        private readonly string odbcDriver;
        private readonly Dictionary<string, string> odbcKeys;
        private string connectionString = string.Empty;

        /// <param name="odbcDriver">ODBC driver used when the connection string names none (Driver= or DSN= pass through unchanged).</param>
        /// <param name="odbcKeys">ODBC key for each key of the client's connection string; other keys pass through as they are.</param>
        private protected OdbcStandInConnection(string odbcDriver, Dictionary<string, string> odbcKeys)
        {
            this.odbcDriver = odbcDriver;
            this.odbcKeys = odbcKeys;
        }

        internal OdbcConnection Inner { get; } = new OdbcConnection();

        public override string ConnectionString
        {
            get => connectionString;
            set
            {
                connectionString = value ?? string.Empty;
                Inner.ConnectionString = OdbcConnectionString.ToOdbc(connectionString, odbcDriver, odbcKeys);
            }
        }

        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;

        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);
        public override void Open() => Inner.Open();
        public override Task OpenAsync(CancellationToken cancellationToken) => Inner.OpenAsync(cancellationToken);
        public override void Close() => Inner.Close();

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) =>
            new OdbcStandInTransaction(this, Inner.BeginTransaction(isolationLevel));

        protected override DbCommand CreateDbCommand() => new OdbcStandInCommand { Connection = this };

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    internal sealed class OdbcStandInCommand : DbCommand
    {
        private readonly OdbcCommand inner = new OdbcCommand();
        private OdbcStandInConnection connection;
        private OdbcStandInTransaction transaction;

        public override string CommandText { get => inner.CommandText; set => inner.CommandText = value; }
        public override int CommandTimeout { get => inner.CommandTimeout; set => inner.CommandTimeout = value; }
        public override CommandType CommandType { get => inner.CommandType; set => inner.CommandType = value; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get => inner.UpdatedRowSource; set => inner.UpdatedRowSource = value; }

        protected override DbConnection DbConnection
        {
            get => connection;
            set { connection = (OdbcStandInConnection)value; inner.Connection = connection?.Inner; }
        }

        protected override DbTransaction DbTransaction
        {
            get => transaction;
            set { transaction = (OdbcStandInTransaction)value; inner.Transaction = transaction?.Inner; }
        }

        /// <summary>
        /// Parameters go to System.Data.Odbc, which binds them by position to ? markers and ignores
        /// their names; the drivers' own clients also take named parameters.
        /// </summary>
        protected override DbParameterCollection DbParameterCollection => inner.Parameters;

        public override void Cancel() => inner.Cancel();
        public override void Prepare() => inner.Prepare();
        protected override DbParameter CreateDbParameter() => inner.CreateParameter();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => inner.ExecuteReader(behavior);
        protected override Task<DbDataReader> ExecuteDbDataReaderAsync(CommandBehavior behavior, CancellationToken cancellationToken) =>
            inner.ExecuteReaderAsync(behavior, cancellationToken);
        public override int ExecuteNonQuery() => inner.ExecuteNonQuery();
        public override Task<int> ExecuteNonQueryAsync(CancellationToken cancellationToken) => inner.ExecuteNonQueryAsync(cancellationToken);
        public override object ExecuteScalar() => inner.ExecuteScalar();
        public override Task<object> ExecuteScalarAsync(CancellationToken cancellationToken) => inner.ExecuteScalarAsync(cancellationToken);

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }

    internal sealed class OdbcStandInTransaction : DbTransaction
    {
        private readonly OdbcStandInConnection connection;

        internal OdbcStandInTransaction(OdbcStandInConnection connection, OdbcTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        internal OdbcTransaction Inner { get; }
        protected override DbConnection DbConnection => connection;
        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;
        public override void Commit() => Inner.Commit();
        public override void Rollback() => Inner.Rollback();

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
