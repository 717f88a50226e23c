/*
 * Fills the numeric statistics model from one result row. Minimum and maximum are read directly as
 * nullable floats. Average, standard deviation and variance arrive as text and are parsed with the
 * invariant culture, so a dot decimal separator is expected whatever the machine's locale.
 */
using Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using System.Data.Common;
using System.Globalization;

namespace Brivitro.DataSources.DbConnection.Snowflake.Commands.DataProfiling.Model
{
    public class InitializableNumericFieldGeneralStatistics : Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model.InitializableNumericFieldGeneralStatistics, IInitializable
    {
        public override void Initialize(DbDataReader dbDataReader)
        {
            Minimum = dbDataReader.Field<float?>("minimum");
            Maximum = dbDataReader.Field<float?>("maximum");
            var average = dbDataReader.Field<string>("average");
            var standardDeviation = dbDataReader.Field<string>("standard_deviation");
            var variance = dbDataReader.Field<string>("variance");
            // Null or empty text leaves the property null. Text such as "12.5" becomes 12.5f, and
            // text that is not a number makes float.Parse throw, which aborts the whole
            // initialization.
            Average = !string.IsNullOrEmpty(average) ? (float?)float.Parse(average, NumberFormatInfo.InvariantInfo) : null;
            StandardDeviation = !string.IsNullOrEmpty(standardDeviation) ? (float?)float.Parse(standardDeviation, NumberFormatInfo.InvariantInfo) : null;
            Variance = !string.IsNullOrEmpty(variance) ? (float?)float.Parse(variance, NumberFormatInfo.InvariantInfo) : null;
        }
    }
}
