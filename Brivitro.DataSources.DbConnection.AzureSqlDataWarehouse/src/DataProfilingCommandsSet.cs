/*
 * Reuses the SQL Server data profiling commands, changing only the table sampling clause.
 */
using Brivitro.DataSources.DbConnection.Configuration;

namespace Brivitro.DataSources.DbConnection.AzureSqlDataWarehouse.Commands
{
    public class DataProfilingCommandsSet : DataSources.DbConnection.SqlServer.Commands.DataProfilingCommandsSet
    {
        public DataProfilingCommandsSet(ConfigurationDataBase configurationData)
            : base(configurationData)
        {
        }

        public override string GetTableSample(double tablesamplePercent, bool objectIsView, int? maxResults)
        {
            // Views get no clause; for tables, the percent is rounded to two places in invariant
            // culture, so 12.3456 yields TABLESAMPLE(12.35 PERCENT) WITH (NOLOCK).
            return (objectIsView) ? string.Empty : string.Format(System.Globalization.CultureInfo.InvariantCulture, "TABLESAMPLE({0} PERCENT) WITH (NOLOCK)", System.Math.Round(tablesamplePercent, 2));
        }
    }
}
