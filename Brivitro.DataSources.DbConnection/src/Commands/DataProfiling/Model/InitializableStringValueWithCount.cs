/*
 * Fills a string value and its count from the current reader row.
 */
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using System;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    public class InitializableStringValueWithCount : StringValueWithCount, IInitializable
    {
        public virtual void Initialize(DbDataReader dbDataReader)
        {
            // A column missing from the reader is rethrown as an IndexOutOfRangeException with a
            // message. Any other read failure resets the pair to a null value and a count of zero
            // instead of throwing.
            try
            {
                Value = dbDataReader.Field<string>("value");
                Count = dbDataReader.Field<int>("count");
            }
            catch (IndexOutOfRangeException e)
            {
                throw new IndexOutOfRangeException("This column dont exist.", e);
            }
            catch (Exception)
            {
                Value = null;
                Count = 0;
            }
        }
    }
}
