// Stand-in for SQL Server's client (SqlDataReader), handing on to PostgreSQL: reads the rows of the
// Npgsql reader (or, with Multiple Active Result Sets, of the result sets read ahead into memory).
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace Microsoft.Data.SqlClient
{
    public sealed class SqlDataReader : DbDataReader
    {
        private readonly DbDataReader inner;
        private readonly SqlConnection connection;
        private readonly bool closeConnection;

        internal SqlDataReader(DbDataReader inner, SqlConnection connection, bool closeConnection)
        {
            this.inner = inner;
            this.connection = connection;
            this.closeConnection = closeConnection;
        }

        public override int Depth => inner.Depth;

        public override int FieldCount => inner.FieldCount;

        public override bool HasRows => inner.HasRows;

        public override bool IsClosed => inner.IsClosed;

        public override int RecordsAffected => inner.RecordsAffected;

        public override object this[int ordinal] => inner[ordinal];

        public override object this[string name] => inner[name];

        public override bool Read() => SqlException.Run(() => inner.Read(), connection);

        public override Task<bool> ReadAsync(CancellationToken cancellationToken) => SqlException.RunAsync(() => inner.ReadAsync(cancellationToken), connection);

        public override bool NextResult() => SqlException.Run(() => inner.NextResult(), connection);

        public override Task<bool> NextResultAsync(CancellationToken cancellationToken) => SqlException.RunAsync(() => inner.NextResultAsync(cancellationToken), connection);

        public override void Close()
        {
            inner.Close();
            if (closeConnection)
            {
                connection.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
                inner.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The schema table is that of the reader underneath, Npgsql's or DataTableReader's, whose
        /// columns differ from SqlClient's.
        /// </summary>
        public override DataTable GetSchemaTable() => inner.GetSchemaTable();

        public override bool GetBoolean(int ordinal) => inner.GetBoolean(ordinal);

        public override byte GetByte(int ordinal) => inner.GetByte(ordinal);

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);

        public override char GetChar(int ordinal) => inner.GetChar(ordinal);

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);

        /// <summary>
        /// The name comes from the reader underneath: PostgreSQL's type names from Npgsql, or the
        /// .NET type's name from the buffered DataTableReader, not SQL Server's type names.
        /// </summary>
        public override string GetDataTypeName(int ordinal) => inner.GetDataTypeName(ordinal);

        public override DateTime GetDateTime(int ordinal) => inner.GetDateTime(ordinal);

        public override decimal GetDecimal(int ordinal) => inner.GetDecimal(ordinal);

        public override double GetDouble(int ordinal) => inner.GetDouble(ordinal);

        public override Type GetFieldType(int ordinal) => inner.GetFieldType(ordinal);

        public override float GetFloat(int ordinal) => inner.GetFloat(ordinal);

        public override Guid GetGuid(int ordinal) => inner.GetGuid(ordinal);

        public override short GetInt16(int ordinal) => inner.GetInt16(ordinal);

        public override int GetInt32(int ordinal) => inner.GetInt32(ordinal);

        public override long GetInt64(int ordinal) => inner.GetInt64(ordinal);

        public override string GetName(int ordinal) => inner.GetName(ordinal);

        public override int GetOrdinal(string name) => inner.GetOrdinal(name);

        public override string GetString(int ordinal) => inner.GetString(ordinal);

        public override object GetValue(int ordinal) => inner.GetValue(ordinal);

        public override int GetValues(object[] values) => inner.GetValues(values);

        public override T GetFieldValue<T>(int ordinal) => inner.GetFieldValue<T>(ordinal);

        public override Task<T> GetFieldValueAsync<T>(int ordinal, CancellationToken cancellationToken) => inner.GetFieldValueAsync<T>(ordinal, cancellationToken);

        public override bool IsDBNull(int ordinal) => inner.IsDBNull(ordinal);

        public override Task<bool> IsDBNullAsync(int ordinal, CancellationToken cancellationToken) => inner.IsDBNullAsync(ordinal, cancellationToken);

        public override IEnumerator GetEnumerator() => new DbEnumerator(this, closeReader: false);
    }
}
