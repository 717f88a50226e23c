/*
 * Fills a value-and-count pair from the current reader row, reading the value column and the count
 * column as non-nullable integers.
 */
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    public class InitializableIntValueWithCount : IntValueWithCount, IInitializable
    {
        public virtual void Initialize(DbDataReader dbDataReader)
        {
            Value = dbDataReader.Field<int>("value");
            Count = dbDataReader.Field<int>("count");
        }
    }
}
