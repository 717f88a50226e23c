// Stand-in for SQL Server's client (SqlParameter, SqlParameterCollection), handing on to PostgreSQL:
// a SqlParameter is an NpgsqlParameter, so Npgsql commands and EF Core's Npgsql provider (FromSqlRaw,
// ExecuteSqlRaw) take it as it is; "@name" and "name" both bind to @name in the SQL.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using Npgsql;
using NpgsqlTypes;

namespace Microsoft.Data.SqlClient
{
    public sealed class SqlParameter : NpgsqlParameter
    {
        private SqlDbType? sqlDbType;

        public SqlParameter()
        {
        }

        public SqlParameter(string parameterName, object value)
            : base(parameterName, value)
        {
        }

        public SqlParameter(string parameterName, SqlDbType dbType)
        {
            ParameterName = parameterName;
            SqlDbType = dbType;
        }

        public SqlParameter(string parameterName, SqlDbType dbType, int size)
            : this(parameterName, dbType)
        {
            Size = size;
        }

        /// <summary>Setting it sets the PostgreSQL type that corresponds to the SQL Server type.</summary>
        public SqlDbType SqlDbType
        {
            // Before any set, this reads NVarChar whatever Value holds, whereas SqlClient infers
            // it from the value (an int reads as Int). The PostgreSQL type is then left to
            // Npgsql's own inference from the value.
            get => sqlDbType ?? SqlDbType.NVarChar;
            set
            {
                sqlDbType = value;
                NpgsqlDbType? type = ToPostgres(value);
                if (type.HasValue)
                {
                    NpgsqlDbType = type.Value;
                }
                else
                {
                    // SQL Server types with no case above, such as Variant or Structured, clear
                    // any PostgreSQL type. Npgsql then infers it from Value, while this property
                    // still reports the type that was set.
                    ResetDbType();
                }
            }
        }

        private static NpgsqlDbType? ToPostgres(SqlDbType type)
        {
            switch (type)
            {
                case SqlDbType.BigInt: return NpgsqlDbType.Bigint;
                case SqlDbType.Int: return NpgsqlDbType.Integer;
                case SqlDbType.SmallInt:
                case SqlDbType.TinyInt: return NpgsqlDbType.Smallint;
                case SqlDbType.Bit: return NpgsqlDbType.Boolean;
                case SqlDbType.Decimal:
                case SqlDbType.Money:
                case SqlDbType.SmallMoney: return NpgsqlDbType.Numeric;
                case SqlDbType.Float: return NpgsqlDbType.Double;
                case SqlDbType.Real: return NpgsqlDbType.Real;
                case SqlDbType.Char:
                case SqlDbType.NChar: return NpgsqlDbType.Char;
                case SqlDbType.VarChar:
                case SqlDbType.NVarChar: return NpgsqlDbType.Varchar;
                case SqlDbType.Text:
                case SqlDbType.NText: return NpgsqlDbType.Text;
                case SqlDbType.Date: return NpgsqlDbType.Date;
                case SqlDbType.Time: return NpgsqlDbType.Time;
                case SqlDbType.DateTime:
                case SqlDbType.DateTime2:
                case SqlDbType.SmallDateTime: return NpgsqlDbType.Timestamp;
                case SqlDbType.DateTimeOffset: return NpgsqlDbType.TimestampTz;
                case SqlDbType.Binary:
                case SqlDbType.VarBinary:
                case SqlDbType.Image:
                case SqlDbType.Timestamp: return NpgsqlDbType.Bytea;
                case SqlDbType.UniqueIdentifier: return NpgsqlDbType.Uuid;
                case SqlDbType.Xml: return NpgsqlDbType.Xml;
                default: return null;
            }
        }
    }

    /// <summary>The parameters of a SqlCommand: those of the Npgsql command it hands on to.</summary>
    public sealed class SqlParameterCollection : DbParameterCollection
    {
        private readonly NpgsqlParameterCollection inner;

        internal SqlParameterCollection(NpgsqlParameterCollection inner)
        {
            this.inner = inner;
        }

        public new SqlParameter this[int index]
        {
            get => (SqlParameter)inner[index];
            set => inner[index] = value;
        }

        public new SqlParameter this[string parameterName]
        {
            get => (SqlParameter)inner[parameterName];
            set => inner[parameterName] = value;
        }

        public override int Count => inner.Count;

        public override object SyncRoot => ((ICollection)inner).SyncRoot;

        public SqlParameter Add(SqlParameter value)
        {
            inner.Add(value);
            return value;
        }

        public override int Add(object value)
        {
            return inner.Add(value);
        }

        public SqlParameter Add(string parameterName, SqlDbType sqlDbType) => Add(new SqlParameter(parameterName, sqlDbType));

        public SqlParameter Add(string parameterName, SqlDbType sqlDbType, int size) => Add(new SqlParameter(parameterName, sqlDbType, size));

        public SqlParameter AddWithValue(string parameterName, object value) => Add(new SqlParameter(parameterName, value));

        public override void AddRange(Array values)
        {
            foreach (object value in values)
            {
                inner.Add(value);
            }
        }

        public override void Clear() => inner.Clear();

        public override bool Contains(object value) => inner.Contains(value);

        public override bool Contains(string value) => inner.Contains(value);

        public override void CopyTo(Array array, int index) => inner.CopyTo(array, index);

        public override IEnumerator GetEnumerator() => inner.GetEnumerator();

        public override int IndexOf(object value) => inner.IndexOf(value);

        public override int IndexOf(string parameterName) => inner.IndexOf(parameterName);

        public override void Insert(int index, object value) => inner.Insert(index, value);

        public override void Remove(object value) => inner.Remove(value);

        public override void RemoveAt(int index) => inner.RemoveAt(index);

        public override void RemoveAt(string parameterName) => inner.RemoveAt(parameterName);

        protected override DbParameter GetParameter(int index) => inner[index];

        protected override DbParameter GetParameter(string parameterName) => inner[parameterName];

        protected override void SetParameter(int index, DbParameter value) => inner[index] = (NpgsqlParameter)value;

        protected override void SetParameter(string parameterName, DbParameter value) => inner[parameterName] = (NpgsqlParameter)value;
    }
}
