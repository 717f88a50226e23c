/*
 * Maps a row holding a day number counted from 1 for Sunday, and its count, to DayOfWeek.
 */
namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    using Brivitro.DataSources.Base.DataProfiling.Model;
    using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
    using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
    using System;
    using System.Data.Common;

    public class InitializableDayOfWeekValueWithCount : DayOfWeekValueWithCount, IInitializable
    {
        public virtual void Initialize(DbDataReader dbDataReader)
        {
            try
            {
                // Subtracting 1 turns 2 into Monday; a null or unreadable value is skipped,
                // leaving Value as it was, while count is still read.
                Value = (DayOfWeek)(dbDataReader.Field<int>("value") - 1);
            }
            catch (Exception)
            {
            }
            Count = dbDataReader.Field<int>("count");
        }
    }
}
