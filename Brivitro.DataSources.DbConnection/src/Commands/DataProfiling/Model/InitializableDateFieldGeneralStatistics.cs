/*
 * Fills date-field statistics from the current reader row, taking a nullable minimum and maximum
 * from the columns named minimum and maximum.
 */
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using System;
using System.Data;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    public class InitializableDateFieldGeneralStatistics : DateFieldGeneralStatistics, IInitializable
    {
        public virtual void Initialize(DbDataReader dbDataReader)
        {
            Minimum = dbDataReader.Field<DateTime?>("minimum");
            Maximum = dbDataReader.Field<DateTime?>("maximum");
        }
    }
}
