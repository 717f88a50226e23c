/*
 * Lists the supported database engines as an enum nested inside a plain class, so callers write
 * values as DatabaseTypeEnum.DatabaseType.
 */
namespace Brivitro.DataSources.Enums
{
    public class DatabaseTypeEnum
    {
        public enum DatabaseType
        {
            /// <summary>
            /// Numbering starts at 1, so an unset value of this enum type, which is 0, matches no
            /// named engine.
            /// </summary>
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
        }
    }
}
