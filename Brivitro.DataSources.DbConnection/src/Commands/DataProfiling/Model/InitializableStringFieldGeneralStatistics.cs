/*
 * Fills string-field statistics from the current reader row, taking the minimum and maximum
 * strings from the columns named minimum and maximum.
 */
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using System.Data;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    public class InitializableStringFieldGeneralStatistics : StringFieldGeneralStatistics, IInitializable
    {
        public virtual void Initialize(DbDataReader dbDataReader)
        {
			Minimum = dbDataReader.Field<string>("minimum");
			Maximum = dbDataReader.Field<string>("maximum");
        }
    }
}
