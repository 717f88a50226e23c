// Stand-in for SQL Server's client (SqlCommand), handing on to PostgreSQL: runs its text through an
// Npgsql command on the SqlConnection's PostgreSQL connection. The text goes as written: T-SQL that
// PostgreSQL can't run ([bracketed] names, TOP, DATEADD ...) fails there with a SqlException.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Npgsql;

namespace Microsoft.Data.SqlClient
{
    public sealed class SqlCommand : DbCommand
    {
        private readonly NpgsqlCommand inner = new NpgsqlCommand();
        private SqlConnection connection;
        private SqlTransaction transaction;

        public SqlCommand()
        {
            Parameters = new SqlParameterCollection(inner.Parameters);
        }

        public SqlCommand(string cmdText)
            : this()
        {
            CommandText = cmdText;
        }

        public SqlCommand(string cmdText, SqlConnection connection)
            : this(cmdText)
        {
            Connection = connection;
        }

        public SqlCommand(string cmdText, SqlConnection connection, SqlTransaction transaction)
            : this(cmdText, connection)
        {
            Transaction = transaction;
        }

        public override string CommandText
        {
            get => inner.CommandText;
            set => inner.CommandText = value;
        }

        public override int CommandTimeout
        {
            get => inner.CommandTimeout;
            set => inner.CommandTimeout = value;
        }

        public override CommandType CommandType
        {
            get => inner.CommandType;
            set => inner.CommandType = value;
        }

        public override bool DesignTimeVisible { get; set; } = true;

        public override UpdateRowSource UpdatedRowSource
        {
            get => inner.UpdatedRowSource;
            set => inner.UpdatedRowSource = value;
        }

        public new SqlConnection Connection
        {
            get => connection;
            set => connection = value;
        }

        protected override DbConnection DbConnection
        {
            get => Connection;
            set => Connection = (SqlConnection)value;
        }

        public new SqlTransaction Transaction
        {
            get => transaction;
            set => transaction = value;
        }

        protected override DbTransaction DbTransaction
        {
            get => Transaction;
            set => Transaction = (SqlTransaction)value;
        }

        public new SqlParameterCollection Parameters { get; }

        protected override DbParameterCollection DbParameterCollection => Parameters;

        public new SqlParameter CreateParameter() => new SqlParameter();

        protected override DbParameter CreateDbParameter() => CreateParameter();

        public override void Cancel() => inner.Cancel();

        public override void Prepare()
        {
            Bind();
            inner.Prepare();
        }

        public override int ExecuteNonQuery()
        {
            Bind();
            return SqlException.Run(() => inner.ExecuteNonQuery(), connection);
        }

        public override async Task<int> ExecuteNonQueryAsync(CancellationToken cancellationToken)
        {
            Bind();
            return await SqlException.RunAsync(() => inner.ExecuteNonQueryAsync(cancellationToken), connection).ConfigureAwait(false);
        }

        public override object ExecuteScalar()
        {
            Bind();
            return SqlException.Run(() => inner.ExecuteScalar(), connection);
        }

        public override async Task<object> ExecuteScalarAsync(CancellationToken cancellationToken)
        {
            Bind();
            return await SqlException.RunAsync(() => inner.ExecuteScalarAsync(cancellationToken), connection).ConfigureAwait(false);
        }

        public new SqlDataReader ExecuteReader() => ExecuteReader(CommandBehavior.Default);

        public new SqlDataReader ExecuteReader(CommandBehavior behavior)
        {
            Bind();
            bool buffered = connection?.MultipleActiveResultSets == true;
            return SqlException.Run(() =>
            {
                NpgsqlDataReader reader = inner.ExecuteReader(buffered ? behavior & ~CommandBehavior.CloseConnection : behavior);
                if (!buffered)
                {
                    return new SqlDataReader(reader, connection, false);
                }
                var tables = new List<DataTable>();
                using (reader)
                {
                    do
                    {
                        DataTable table = NewTable(reader);
                        while (reader.Read())
                        {
                            AddRow(table, reader);
                        }
                        tables.Add(table);
                    }
                    while (reader.NextResult());
                }
                // DataTableReader gives 0 for RecordsAffected, so with Multiple Active Result Sets
                // the reader does not report affected rows as SqlClient's does.
                return new SqlDataReader(new DataTableReader(tables.ToArray()), connection, (behavior & CommandBehavior.CloseConnection) != 0);
            }, connection);
        }

        public new Task<SqlDataReader> ExecuteReaderAsync() => ExecuteReaderAsync(CommandBehavior.Default, CancellationToken.None);

        public new Task<SqlDataReader> ExecuteReaderAsync(CancellationToken cancellationToken) => ExecuteReaderAsync(CommandBehavior.Default, cancellationToken);

        public new Task<SqlDataReader> ExecuteReaderAsync(CommandBehavior behavior) => ExecuteReaderAsync(behavior, CancellationToken.None);

        public new async Task<SqlDataReader> ExecuteReaderAsync(CommandBehavior behavior, CancellationToken cancellationToken)
        {
            Bind();
            bool buffered = connection?.MultipleActiveResultSets == true;
            return await SqlException.RunAsync(async () =>
            {
                NpgsqlDataReader reader = await inner.ExecuteReaderAsync(buffered ? behavior & ~CommandBehavior.CloseConnection : behavior, cancellationToken).ConfigureAwait(false);
                if (!buffered)
                {
                    return new SqlDataReader(reader, connection, false);
                }
                var tables = new List<DataTable>();
                using (reader)
                {
                    do
                    {
                        DataTable table = NewTable(reader);
                        while (await reader.ReadAsync(cancellationToken).ConfigureAwait(false))
                        {
                            AddRow(table, reader);
                        }
                        tables.Add(table);
                    }
                    while (await reader.NextResultAsync(cancellationToken).ConfigureAwait(false));
                }
                return new SqlDataReader(new DataTableReader(tables.ToArray()), connection, (behavior & CommandBehavior.CloseConnection) != 0);
            }, connection).ConfigureAwait(false);
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => ExecuteReader(behavior);

        protected override async Task<DbDataReader> ExecuteDbDataReaderAsync(CommandBehavior behavior, CancellationToken cancellationToken)
            => await ExecuteReaderAsync(behavior, cancellationToken).ConfigureAwait(false);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                inner.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Points the Npgsql command at the connection and transaction set on this one.</summary>
        private void Bind()
        {
            // Nothing checks that Transaction is set while the connection has an open transaction;
            // SqlClient throws InvalidOperationException in that case.
            inner.Connection = connection?.Inner;
            inner.Transaction = transaction?.Inner;
        }

        // Multiple Active Result Sets: PostgreSQL has one open result per connection, so every result
        // set is read ahead into memory and the connection is free for the next command at once.
        private static DataTable NewTable(NpgsqlDataReader reader)
        {
            var table = new DataTable();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                string name = reader.GetName(i);
                // A repeated name gets its ordinal appended (a second "id" at ordinal 2 becomes
                // "id2"), so buffered results can name columns differently from SqlClient, which
                // keeps names as the query returns them.
                table.Columns.Add(table.Columns.Contains(name) ? name + i : name, reader.GetFieldType(i) ?? typeof(object));
            }
            return table;
        }

        private static void AddRow(DataTable table, NpgsqlDataReader reader)
        {
            var values = new object[reader.FieldCount];
            reader.GetValues(values);
            table.Rows.Add(values);
        }
    }
}
