/*
 * Fills the string length statistics model from one result row. Minimum and maximum lengths are
 * read as nullable ints. Average, standard deviation and variance arrive as text and are parsed as
 * floats with the invariant culture, so a dot decimal separator is expected.
 */
using Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using System.Data.Common;
using System.Globalization;

namespace Brivitro.DataSources.DbConnection.Snowflake.Commands.DataProfiling.Model
{
    public class InitializableStringFieldLenghtGeneralStatistics : Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model.InitializableStringFieldLenghtGeneralStatistics, IInitializable
    {
        public override void Initialize(DbDataReader dbDataReader)
        {
            Minimum = dbDataReader.Field<int?>("minimum");
            Maximum = dbDataReader.Field<int?>("maximum");
            var average = dbDataReader.Field<string>("average");
            var standardDeviation = dbDataReader.Field<string>("standard_deviation");
            var variance = dbDataReader.Field<string>("variance");
            // Null or empty text yields null rather than zero. An average of "7.25" becomes 7.25f,
            // and non-numeric text makes float.Parse throw.
            Average = !string.IsNullOrEmpty(average) ? (float?)float.Parse(average, NumberFormatInfo.InvariantInfo) : null;
            StandardDeviation = !string.IsNullOrEmpty(standardDeviation) ? (float?)float.Parse(standardDeviation, NumberFormatInfo.InvariantInfo) : null;
            Variance = !string.IsNullOrEmpty(variance) ? (float?)float.Parse(variance, NumberFormatInfo.InvariantInfo) : null;
        }
    }
}
