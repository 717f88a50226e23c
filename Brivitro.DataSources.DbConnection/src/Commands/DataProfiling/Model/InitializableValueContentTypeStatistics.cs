/*
 * Fills a content-type statistic from the current reader row: the count column is read as an
 * integer, and the text of the type column is converted by FieldValueContentTypeEnum.GetEnumValue.
 */
using Brivitro.DataSources.Base.DataProfiling.Enums;
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using System.Data;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    public class InitializableValueContentTypeStatistics : ValueContentTypeStatistics, IInitializable
    {
        public virtual void Initialize(DbDataReader dbDataReader)
        {
            Count = dbDataReader.Field<int>("count");
            FieldValueContentType = FieldValueContentTypeEnum.GetEnumValue(dbDataReader.Field<string>("type"));
        }
    }
}
