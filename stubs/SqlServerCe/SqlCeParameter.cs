// Stand-in for SQL Server Compact's SqlCeParameter and its collection: name, value and the SqlDbType the
// callers set (SQLite types values by themselves, so SqlDbType is kept but not sent).
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameter : DbParameter
    {
        public SqlCeParameter() { }

        public SqlCeParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        /// <summary>
        /// Setting SqlDbType here leaves DbType as it was (String unless set separately), whereas
        /// SQL Server Compact's parameter keeps DbType and SqlDbType in step when either is set.
        /// </summary>
        public SqlDbType SqlDbType { get; set; } = SqlDbType.NVarChar;

        public override DbType DbType { get; set; } = DbType.String;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; } = true;
        public override string ParameterName { get; set; } = string.Empty;
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = string.Empty;
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }

        public override void ResetDbType() => DbType = DbType.String;
    }

    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        private readonly List<SqlCeParameter> items = new List<SqlCeParameter>();

        public override int Count => items.Count;
        public override object SyncRoot => ((ICollection)items).SyncRoot;

        public override int Add(object value)
        {
            items.Add((SqlCeParameter)value);
            return items.Count - 1;
        }

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            var parameter = new SqlCeParameter(parameterName, value);
            items.Add(parameter);
            return parameter;
        }

        public override void AddRange(Array values)
        {
            foreach (var value in values)
                Add(value);
        }

        public override void Clear() => items.Clear();
        public override bool Contains(object value) => items.Contains(value as SqlCeParameter);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => items.GetEnumerator();
        public override int IndexOf(object value) => items.IndexOf(value as SqlCeParameter);
        public override int IndexOf(string parameterName) => items.FindIndex(x => Same(x.ParameterName, parameterName));
        public override void Insert(int index, object value) => items.Insert(index, (SqlCeParameter)value);
        public override void Remove(object value) => items.Remove(value as SqlCeParameter);
        public override void RemoveAt(int index) => items.RemoveAt(index);
        public override void RemoveAt(string parameterName) => items.RemoveAt(IndexOf(parameterName));

        protected override DbParameter GetParameter(int index) => items[index];
        protected override DbParameter GetParameter(string parameterName) => items.FirstOrDefault(x => Same(x.ParameterName, parameterName));
        protected override void SetParameter(int index, DbParameter value) => items[index] = (SqlCeParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => items[IndexOf(parameterName)] = (SqlCeParameter)value;

        private static bool Same(string a, string b) => string.Equals(a?.TrimStart('@'), b?.TrimStart('@'), StringComparison.OrdinalIgnoreCase);
    }
}
