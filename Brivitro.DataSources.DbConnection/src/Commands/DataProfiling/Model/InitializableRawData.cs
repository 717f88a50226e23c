/*
 * Copies every column of the current reader row into a list in column order, as one row of sample
 * data.
 */
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    public class InitializableRawData : IInitializable
    {
        public List<object> Data { get; set; }

        public virtual void Initialize(DbDataReader dbDataReader)
        {
            Data = new List<object>(dbDataReader.FieldCount);
            for (int i = 0; i < dbDataReader.FieldCount; i++)
            {
                try
                {
                    // An index error is rethrown naming the column; any other read failure stores
                    // null, so the row keeps one slot per column.
                    Data.Add(dbDataReader.Field<object>(i));
                }
                catch (IndexOutOfRangeException e)
                {
                    throw new IndexOutOfRangeException($"Column with index {i} not exist.", e);
                }
                catch (Exception)
                {
                    Data.Add(null);
                }
            }
        }
    }
}
