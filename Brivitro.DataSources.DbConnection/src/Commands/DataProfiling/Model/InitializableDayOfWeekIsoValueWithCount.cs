/*
 * Maps a row holding an ISO day number, 1 for Monday to 7 for Sunday, and its count to DayOfWeek.
 */
namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    using Brivitro.DataSources.Base.DataProfiling.Model;
    using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
    using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
    using System;
    using System.Data.Common;

    public class InitializableDayOfWeekIsoValueWithCount : DayOfWeekValueWithCount, IInitializable
    {
        public virtual void Initialize(DbDataReader dbDataReader)
        {
            try
            {
                // 7 becomes 0 (Sunday), and 1 to 6 already match Monday to Saturday; null stays
                // null, and a failed read leaves Value as it was while count is still read.
                var index = dbDataReader.Field<int?>("value") == 7 ? 0 : dbDataReader.Field<int?>("value");
                Value = index == null ? null : (DayOfWeek?)index;
            }
            catch (Exception)
            {
            }
            Count = dbDataReader.Field<int>("count");
        }
    }
}
