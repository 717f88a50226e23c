/*
 * Builds the synchronization commands for a destination repository, together with the base class
 * that holds them. SynchronizationCommandsSetBase declares ConfigurationData and twelve command
 * groups behind interfaces from Brivitro.Data.Base.Interfaces.Synchronization, all with protected
 * setters. The generic subclass gets one configuration object, stores it, and passes it with the
 * connection string to every command. Only Tables and Procedures vary with the database type. The
 * other ten groups always use Sql.Base classes.
 */
using System.Data.Common;
using Brivitro.Data.Base.Interfaces.Synchronization.Checking;
using Brivitro.Data.Base.Interfaces.Synchronization.Dependencies;
using Brivitro.Data.Base.Interfaces.Synchronization.Objects;
using Brivitro.Data.Base.Interfaces.Synchronization.Procedures;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.SqlServerCe.Commands.Synchronization.Procedures;
using Brivitro.Data.Sql.SqlServerCe.Commands.Synchronization.Tables;
using Brivitro.Data.Commands.Enums;

namespace Brivitro.Data.Commands
{
    /// <summary>
    /// Holds all Synchronization commands with their contexts
    /// </summary>
    public class SynchronizationCommandsSetBase
    {
        /// <summary>
        /// This base class is not abstract, unlike the select and manipulation bases. If it is
        /// created directly, every property stays null, because only the subclass constructor
        /// assigns them.
        /// </summary>
        public ConfigurationDataBase ConfigurationData { get; protected set; }
        public ICheckingCommands Checking { get; protected set; }
        public IDependenciesCommands Dependencies { get; protected set; }
        public IObjectsCommands Objects { get; protected set; }
        public IParametersCommands Parameters { get; protected set; }
        public IProceduresCommands Procedures { get; protected set; }
        public Base.Interfaces.Synchronization.Tables.IColumnsCommands Columns { get; protected set; }
        /// <summary>
        /// ConstraintsColumns and RelationsColumns exist only in this set. The select and
        /// manipulation sets declare no column-level constraint or relation groups.
        /// </summary>
        public Base.Interfaces.Synchronization.Tables.IConstraintsColumnsCommands ConstraintsColumns { get; protected set; }
        public Base.Interfaces.Synchronization.Tables.IConstraintsCommands Constraints { get; protected set; }
        public Base.Interfaces.Synchronization.Tables.IRelationsColumnsCommands RelationsColumns { get; protected set; }
        public Base.Interfaces.Synchronization.Tables.IRelationsCommands Relations { get; protected set; }
        public Base.Interfaces.Synchronization.Tables.ITablesCommands Tables { get; protected set; }
        public Base.Interfaces.Synchronization.Tables.ITriggersCommands Triggers { get; protected set; }
    }

    /// <summary>
    /// Holds all Synchronization commands
    /// </summary>
    public class SynchronizationCommandsSet<ConnectionType> : SynchronizationCommandsSetBase
               where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Initialize new Synchronization command sets for destination database
        /// </summary>
        /// <param name="databaseType">Type of destination database</param>
        /// <param name="connectionString">Destination repository connection string</param>
        public SynchronizationCommandsSet(DatabaseType databaseType, string connectionString)
        {
            // The same configuration instance goes to ConfigurationData and to every command
            // constructed below.
            var configurationData = CommandsSetBase.GetConfigutrationData(databaseType, connectionString);
            ConfigurationData = configurationData;
            // PostgreSQL, SqlServerCe and both Azure types use the SqlServerCe synchronization
            // classes for Tables and Procedures, resolved through the using directives. Any other
            // value gets the Sql.Base classes.
            if (databaseType == DatabaseType.PostgreSQL ||
                databaseType == DatabaseType.SqlServerCe ||
                databaseType == DatabaseType.AzureSQLDatabase ||
                databaseType == DatabaseType.AzureSQLDataWarehouse)
            {
                Tables = new TablesCommandsBase<ConnectionType>(configurationData, connectionString);
                Procedures = new ProceduresCommandsBase<ConnectionType>(configurationData, connectionString);
            }
            else
            {
                // Procedures and Tables are assigned in the reverse order of the first branch, but
                // each is a separate constructor call with the same two arguments.
                Procedures = new Sql.Base.Commands.Synchronization.Procedures.ProceduresCommandsBase<ConnectionType>(configurationData, connectionString);
                Tables = new Sql.Base.Commands.Synchronization.Tables.TablesCommandsBase<ConnectionType>(configurationData, connectionString);
            }
            
            // These groups do not depend on databaseType, so a SqlServerCe Tables command sits
            // alongside Sql.Base Columns, Constraints, Relations and Triggers commands.
            Checking = new Sql.Base.Commands.Synchronization.Checking.CheckingCommandsBase<ConnectionType>(configurationData, connectionString);
            Dependencies = new Sql.Base.Commands.Synchronization.Dependencies.DependenciesCommandsBase<ConnectionType>(configurationData, connectionString);
            Objects = new Sql.Base.Commands.Synchronization.Objects.ObjectsCommandsBase<ConnectionType>(configurationData, connectionString);
            Parameters = new Sql.Base.Commands.Synchronization.Procedures.ParametersCommandsBase<ConnectionType>(configurationData, connectionString);
            Columns = new Sql.Base.Commands.Synchronization.Tables.ColumnsCommandsBase<ConnectionType>(configurationData, connectionString);
            ConstraintsColumns = new Sql.Base.Commands.Synchronization.Tables.ConstraintsColumnsCommandsBase<ConnectionType>(configurationData, connectionString);
            Constraints = new Sql.Base.Commands.Synchronization.Tables.ConstraintsCommandsBase<ConnectionType>(configurationData, connectionString);
            RelationsColumns = new Sql.Base.Commands.Synchronization.Tables.RelationsColumnsCommandsBase<ConnectionType>(configurationData, connectionString);
            Relations = new Sql.Base.Commands.Synchronization.Tables.RelationsCommandsBase<ConnectionType>(configurationData, connectionString);
            // This is the last of the twelve command assignments. Once it completes, every
            // property declared on the base class has been set.
            Triggers = new Sql.Base.Commands.Synchronization.Tables.TriggersCommandsBase<ConnectionType>(configurationData, connectionString);
        }
    }
}
