// Stand-in for SQL Server's client (SqlTransaction), handing on to PostgreSQL: wraps the Npgsql
// transaction of the connection. Unlike SQL Server, PostgreSQL aborts the whole transaction at the
// first failed statement; only Rollback is possible after that.
using System;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace Microsoft.Data.SqlClient
{
    public sealed class SqlTransaction : DbTransaction
    {
        private readonly SqlConnection connection;

        internal SqlTransaction(SqlConnection connection, NpgsqlTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        internal NpgsqlTransaction Inner { get; }

        public new SqlConnection Connection => Inner.Connection == null ? null : connection;

        protected override DbConnection DbConnection => Connection;

        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;

        public override void Commit() => SqlException.Run(() => Inner.Commit(), connection);

        public override void Rollback() => SqlException.Run(() => Inner.Rollback(), connection);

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
