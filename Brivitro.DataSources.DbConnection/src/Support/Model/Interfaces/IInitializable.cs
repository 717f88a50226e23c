/*
 * Contracts for objects that fill themselves from one row, either the current row of a
 * DbDataReader or a DataRow.
 */
using System.Data;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Support.Model.Interfaces
{
    public interface IInitializable
    {
        void Initialize(DbDataReader dbDataReader);
    }
    public interface IInitializableDataRow
    {
        void Initialize(DataRow dataRow);
    }
}
