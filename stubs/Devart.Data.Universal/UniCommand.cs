// Stands in for Devart.Data.Universal.UniCommand, UniTransaction, UniParameter and UniParameterCollection
// (not served here). The served driver's command is made when the command runs, because the caller may
// set the text before the connection and the connection string after both.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace Devart.Data.Universal
{
    /// <summary>
    /// Keeps the command's text, type, timeout, transaction and parameters, and only when it runs
    /// builds a command of the connection's inner driver, copying them across, with a null
    /// parameter value sent as DBNull. Each run disposes the command built before it, so Cancel
    /// reaches only the last one built. Running without a connection throws.
    /// </summary>
    public sealed class UniCommand : DbCommand
    {
        private readonly UniParameterCollection parameters = new UniParameterCollection();
        private UniConnection connection;
        private UniTransaction transaction;
        private DbCommand running;

        public override string CommandText { get; set; } = string.Empty;
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection { get => connection; set => connection = (UniConnection)value; }
        protected override DbTransaction DbTransaction { get => transaction; set => transaction = (UniTransaction)value; }
        protected override DbParameterCollection DbParameterCollection => parameters;

        public override void Cancel() => running?.Cancel();
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new UniParameter();

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Build().ExecuteReader(behavior);
        protected override Task<DbDataReader> ExecuteDbDataReaderAsync(CommandBehavior behavior, CancellationToken cancellationToken) =>
            Build().ExecuteReaderAsync(behavior, cancellationToken);
        public override int ExecuteNonQuery() => Build().ExecuteNonQuery();
        public override Task<int> ExecuteNonQueryAsync(CancellationToken cancellationToken) => Build().ExecuteNonQueryAsync(cancellationToken);
        public override object ExecuteScalar() => Build().ExecuteScalar();
        public override Task<object> ExecuteScalarAsync(CancellationToken cancellationToken) => Build().ExecuteScalarAsync(cancellationToken);

        private DbCommand Build()
        {
            if (connection == null) throw new InvalidOperationException("The command has no connection.");
            running?.Dispose();
            running = connection.Inner.CreateCommand();
            running.CommandText = CommandText;
            running.CommandTimeout = CommandTimeout;
            running.CommandType = CommandType;
            running.Transaction = transaction?.Inner;
            foreach (UniParameter parameter in parameters)
            {
                var target = running.CreateParameter();
                target.ParameterName = parameter.ParameterName;
                target.DbType = parameter.DbType;
                target.Direction = parameter.Direction;
                target.Size = parameter.Size;
                target.Value = parameter.Value ?? DBNull.Value;
                running.Parameters.Add(target);
            }
            return running;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) running?.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class UniTransaction : DbTransaction
    {
        private readonly UniConnection connection;

        internal UniTransaction(UniConnection connection, DbTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        internal DbTransaction Inner { get; }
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

    public sealed class UniParameter : DbParameter
    {
        public override DbType DbType { get; set; } = DbType.String;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = string.Empty;
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = string.Empty;
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() => DbType = DbType.String;
    }

    public sealed class UniParameterCollection : DbParameterCollection
    {
        private readonly List<UniParameter> items = new List<UniParameter>();

        public override int Count => items.Count;
        public override object SyncRoot => ((ICollection)items).SyncRoot;

        public override int Add(object value) { items.Add((UniParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (var value in values) Add(value); }
        public override void Clear() => items.Clear();
        public override bool Contains(object value) => items.Contains(value as UniParameter);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => items.GetEnumerator();
        public override int IndexOf(object value) => items.IndexOf(value as UniParameter);
        public override int IndexOf(string parameterName) => items.FindIndex(x => x.ParameterName == parameterName);
        public override void Insert(int index, object value) => items.Insert(index, (UniParameter)value);
        public override void Remove(object value) => items.Remove(value as UniParameter);
        public override void RemoveAt(int index) => items.RemoveAt(index);
        public override void RemoveAt(string parameterName) => items.RemoveAt(IndexOf(parameterName));
        protected override DbParameter GetParameter(int index) => items[index];
        protected override DbParameter GetParameter(string parameterName) => items[IndexOf(parameterName)];
        protected override void SetParameter(int index, DbParameter value) => items[index] = (UniParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => items[IndexOf(parameterName)] = (UniParameter)value;
    }
}
