/*
 * Turns a profiling database type, a connection string and a timeout into a CommandsSet by
 * building that vendor's configuration object and handing it to the vendor's data-profiling
 * command set. Several enum values share one implementation, such as the four MySQL-family types.
 * The returned set keeps the caller's original type, so later code can still tell those values
 * apart. Teradata, and any value not matched by the checks, ends in
 * DatasourceTypeNotSupportedException rather than a null result.
 */
using Brivitro.DataSources.Base.Exceptions;
using Brivitro.DataSources.Commands;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.Enums;

namespace Brivitro.DataSources.Factories
{
    public abstract class CommandsFactory
    {
        /// <summary>
        /// Checks the type against each supported group in turn and returns on the first match. The
        /// connection string and timeout are passed unchanged to the matching configuration
        /// constructor.
        /// </summary>
        public static CommandsSet GetDbConnectionCommands(ProfilingDatabaseTypeEnum.ProfilingDatabaseType databaseType,
            string connectionString, int timeout)
        {
            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.SqlServer ||
                databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.AzureSqlDatabase)
            {
                // SQL Server and Azure SQL Database share one implementation, and CommandsSet
                // records whichever of the two was passed in.
                return new CommandsSet(
                    new DbConnection.SqlServer.Commands.DataProfilingCommandsSet((ConfigurationDataBase)new DbConnection.SqlServer.Configuration.ConfigurationData(connectionString, timeout)),
                    databaseType);
            }

            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.AzureSqlDataWarehouse)
            {
                // Azure SQL Data Warehouse gets its own command set but reuses the SQL Server
                // configuration class, so its connection string and timeout go through the same
                // configuration type as SQL Server's.
                return new CommandsSet(
                    new DbConnection.AzureSqlDataWarehouse.Commands.DataProfilingCommandsSet((ConfigurationDataBase)new DbConnection.SqlServer.Configuration.ConfigurationData(connectionString, timeout)),
                    databaseType);
            }

            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Oracle)
            {
                return new CommandsSet(
                    new DbConnection.Oracle.Commands.DataProfilingCommandsSet((ConfigurationDataBase)new DbConnection.Oracle.Configuration.ConfigurationData(connectionString, timeout)),
                    databaseType);
            }

            // MariaDB, Percona and Aurora MySQL all use the MySQL command set. For example,
            // passing AuroraMySql yields a MySQL command set whose ProfilingDatabaseType is still
            // AuroraMySql.
            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.MySql ||
                databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.MariaDb ||
                databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.PerconaMySQL ||
                databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.AuroraMySql)
            {
                return new CommandsSet(
                    new DbConnection.MySql.Commands.DataProfilingCommandsSet((ConfigurationDataBase)new DbConnection.MySql.Configuration.ConfigurationData(connectionString, timeout)), databaseType);
            }

            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.PostgreSql ||
                databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.AuroraPostgreSQL)
            {
                return new CommandsSet(
                    new DbConnection.PostgreSql.Commands.DataProfilingCommandsSet((ConfigurationDataBase)new DbConnection.PostgreSql.Configuration.ConfigurationData(connectionString, timeout)), databaseType);
            }

            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Redshift)
            {
                return new CommandsSet(
                    new DbConnection.Redshift.Commands.DataProfilingCommandsSet((ConfigurationDataBase)new DbConnection.Redshift.Configuration.ConfigurationData(connectionString, timeout)), databaseType);
            }

            // Db2BigQuery is routed to the Db2 implementation and configuration rather than a
            // separate one.
            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Db2 ||
                databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Db2BigQuery)
            {
                return new CommandsSet(
                    new DbConnection.Db2.Commands.DataProfilingCommandsSet((ConfigurationDataBase)new DbConnection.Db2.Configuration.ConfigurationData(connectionString, timeout)),
                    databaseType);
            }

            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Vertica)
            {
                return new CommandsSet(
                    new DbConnection.Vertica.Commands.DataProfilingCommandsSet((ConfigurationDataBase)new DbConnection.Vertica.Configuration.ConfigurationData(connectionString, timeout)),
                    databaseType);
            }

            // Teradata is a defined enum value with no implementation, so it is rejected
            // explicitly with the same exception used for unknown values.
            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Teradata)
            {
                throw new DatasourceTypeNotSupportedException($"Provided database ({databaseType}) is not supported.");
            }

            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.Snowflake)
            {
                return new CommandsSet(
                    new DbConnection.Snowflake.Commands.DataProfilingCommandsSet((ConfigurationDataBase)new DbConnection.Snowflake.Configuration.ConfigurationData(connectionString, timeout)), databaseType);
            }

            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.SapAse)
            {
                return new CommandsSet(
                    new DbConnection.SapAse.Commands.DataProfilingCommandsSet((ConfigurationDataBase)new DbConnection.SapAse.Configuration.ConfigurationData(connectionString, timeout)), databaseType);
            }

            if (databaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.SapHana)
            {
                return new CommandsSet(
                    new DbConnection.SapHana.Commands.DataProfilingCommandsSet((ConfigurationDataBase)new DbConnection.SapHana.Configuration.ConfigurationData(connectionString, timeout)), databaseType);
            }

            // Reached by any value not matched above, such as an integer outside 1 to 18 cast to
            // the enum. The message then shows that number, because the enum has no name for it.
            throw new DatasourceTypeNotSupportedException($"Provided database ({databaseType}) is not supported.");
        }
    }
}
