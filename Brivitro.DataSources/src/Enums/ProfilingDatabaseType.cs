using System.Linq;

namespace Brivitro.DataSources.Enums
{
    /// <summary>
    /// Wrapper class holding the enum, so references must be qualified as
    /// ProfilingDatabaseTypeEnum.ProfilingDatabaseType.
    /// </summary>
    public class ProfilingDatabaseTypeEnum
    {
        /// <summary>
        /// The explicit values start at 1, so default(ProfilingDatabaseType), which is 0, is not a
        /// named member and the factory rejects it.
        /// </summary>
        public enum ProfilingDatabaseType
        {
            SqlServer = 1,
            AzureSqlDatabase = 2,
            AzureSqlDataWarehouse = 3,
            Oracle = 4,
            MySql = 5,
            MariaDb = 6,
            PerconaMySQL = 7,
            AuroraMySql = 8,
            PostgreSql = 9,
            AuroraPostgreSQL = 10,
            Redshift = 11,
            Db2 = 12,
            Db2BigQuery = 13,
            Vertica = 14,
            Teradata = 15,
            Snowflake = 16,
            SapAse = 17,
            SapHana = 18,
        }
    }

    public static class ProfilingDatabaseTypeExtensions
    {
        /// <summary>
        /// Compares whether any of given types equals specific one
        /// </summary>
        /// <param name="type">type to compare</param>
        /// <param name="types">list of types to compare</param>
        /// <returns>Returns true if one of other values is equal the first value</returns>
        public static bool EqualsAny(this ProfilingDatabaseTypeEnum.ProfilingDatabaseType type,
            params ProfilingDatabaseTypeEnum.ProfilingDatabaseType[] types)
        {
            // With a null or empty list, or a call with no extra arguments, the result is false
            // rather than an exception.
            if (types == null || !types.Any())
            {
                return false;
            }
            // Duplicates in the list do not change the result. For example,
            // Oracle.EqualsAny(MySql, Oracle) returns true.
            return types.Any(x => x.Equals(type));
        }
    }
}
