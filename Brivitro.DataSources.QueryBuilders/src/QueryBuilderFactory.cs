/*
 * Maps a database type to a new, stateless query builder on each call, grouping engines that share
 * a dialect, for example Redshift with PostgreSQL.
 */
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.DataSources.QueryBuilders;

/// <summary>
/// Picks the SQL dialect of a documented database type; types without a dialect of their own get ANSI SQL.
/// </summary>
public static class QueryBuilderFactory
{
    public static IQueryBuilder GetQueryBuilder(SharedDatabaseTypeEnum.DatabaseType databaseType)
    {
#pragma warning disable CS0618 // the legacy MySQL 8 members still name MySQL databases
        return databaseType switch
        {
            SharedDatabaseTypeEnum.DatabaseType.SqlServer or SharedDatabaseTypeEnum.DatabaseType.AzureSQLDatabase
                or SharedDatabaseTypeEnum.DatabaseType.AzureSQLDataWarehouse => new SqlServerQueryBuilder(),
            SharedDatabaseTypeEnum.DatabaseType.MySQL or SharedDatabaseTypeEnum.DatabaseType.MariaDB
                or SharedDatabaseTypeEnum.DatabaseType.Aurora or SharedDatabaseTypeEnum.DatabaseType.PerconaMySQL
                or SharedDatabaseTypeEnum.DatabaseType.MySQL8 or SharedDatabaseTypeEnum.DatabaseType.PerconaMySQL8 => new MySqlQueryBuilder(),
            SharedDatabaseTypeEnum.DatabaseType.PostgreSQL or SharedDatabaseTypeEnum.DatabaseType.AuroraPostgreSQL
                or SharedDatabaseTypeEnum.DatabaseType.Redshift => new PostgreSqlQueryBuilder(),
            SharedDatabaseTypeEnum.DatabaseType.Snowflake => new SnowflakeQueryBuilder(),
            SharedDatabaseTypeEnum.DatabaseType.Oracle => new OracleQueryBuilder(),
            SharedDatabaseTypeEnum.DatabaseType.Db2LUW or SharedDatabaseTypeEnum.DatabaseType.Db2Cloud => new Db2QueryBuilder(),
            _ => new QueryBuilder()
        };
#pragma warning restore CS0618
    }
}
