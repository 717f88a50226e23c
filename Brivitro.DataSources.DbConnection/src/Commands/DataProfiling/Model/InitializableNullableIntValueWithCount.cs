/*
 * Fills a nullable integer value and its count from the current row; a null value column stays
 * null, while count is read as a non-null int.
 */
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    public class InitializableNullableIntValueWithCount : NullableIntValueWithCount, IInitializable
    {
        public virtual void Initialize(DbDataReader dbDataReader)
        {
            Value = dbDataReader.Field<int?>("value");
            Count = dbDataReader.Field<int>("count");
        }
    }
}
