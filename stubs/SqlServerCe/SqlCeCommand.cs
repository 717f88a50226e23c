// Stand-in for SQL Server Compact's SqlCeCommand: runs its text as a SQLite command on the connection's
// SQLite database; its SqlCeParameters are handed on as SQLite parameters when it runs.
using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : DbCommand
    {
        private readonly SqliteCommand inner = new SqliteCommand();
        private readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();
        private SqlCeConnection connection;
        private SqlCeTransaction transaction;

        public SqlCeCommand() { }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public override string CommandText { get => inner.CommandText; set => inner.CommandText = value; }
        public override int CommandTimeout { get => inner.CommandTimeout; set => inner.CommandTimeout = value; }
        public override CommandType CommandType { get => inner.CommandType; set => inner.CommandType = value; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get => inner.UpdatedRowSource; set => inner.UpdatedRowSource = value; }

        public new SqlCeParameterCollection Parameters => parameters;

        protected override DbConnection DbConnection
        {
            get => connection;
            set => connection = (SqlCeConnection)value;
        }

        protected override DbParameterCollection DbParameterCollection => parameters;

        protected override DbTransaction DbTransaction
        {
            get => transaction;
            set => transaction = (SqlCeTransaction)value;
        }

        public override void Cancel() => inner.Cancel();
        /// <summary>
        /// Prepare does nothing here, unlike SQL Server Compact, which compiles the command in
        /// advance.
        /// </summary>
        public override void Prepare() { }

        protected override DbParameter CreateDbParameter() => new SqlCeParameter();

        private SqliteCommand Bind()
        {
            inner.Connection = connection?.Inner;
            inner.Transaction = transaction?.Inner;
            inner.Parameters.Clear();
            foreach (SqlCeParameter parameter in parameters)
            {
                var name = parameter.ParameterName.StartsWith("@") ? parameter.ParameterName : "@" + parameter.ParameterName;
                // Only the name and value reach SQLite; any type or size set on the SqlCeParameter
                // is not passed on.
                inner.Parameters.AddWithValue(name, parameter.Value ?? DBNull.Value);
            }
            return inner;
        }

        public override int ExecuteNonQuery() => Bind().ExecuteNonQuery();
        public override object ExecuteScalar() => Bind().ExecuteScalar();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Bind().ExecuteReader(behavior);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
