/*
 * Fills string-length statistics from the current reader row. The minimum and maximum are read as
 * nullable integers, and the average, standard deviation and variance as nullable floats.
 */
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using System.Data;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    public class InitializableStringFieldLenghtGeneralStatistics : StringFieldLenghtGeneralStatistics, IInitializable
    {
        public virtual void Initialize(DbDataReader dbDataReader)
        {
            Minimum = dbDataReader.Field<int?>("minimum");
            Maximum = dbDataReader.Field<int?>("maximum");
            Average = dbDataReader.Field<float?>("average");
            StandardDeviation = dbDataReader.Field<float?>("standard_deviation");
            Variance = dbDataReader.Field<float?>("variance");
        }
    }
}
