/*
 * Builds the full set of data-changing command objects for one repository connection. The
 * constructor gets one configuration object from CommandsSetBase.GetConfigutrationData, stores it
 * in ConfigurationData, and hands that same instance, with the connection string, to every command
 * it creates. The database type picks the implementation of five groups: Documentations, Modules,
 * Tables, Procedures and CustomFields. Every other group always uses the Sql.Base classes. All 24
 * command properties declared on ManipulationCommandsSetBase, plus ConfigurationData, are assigned
 * before the constructor returns.
 */
using System.Data.Common;
using Brivitro.Data.Base.Interfaces.Manipulation.BusinessGlossaries;
using Brivitro.Data.Base.Interfaces.Manipulation.Classificator;
using Brivitro.Data.Base.Interfaces.Manipulation.Community;
using Brivitro.Data.Base.Interfaces.Manipulation.CustomFields;
using Brivitro.Data.Base.Interfaces.Manipulation.DataLineage;
using Brivitro.Data.Base.Interfaces.Manipulation.DataProfiling;
using Brivitro.Data.Base.Interfaces.Manipulation.Dependencies;
using Brivitro.Data.Base.Interfaces.Manipulation.Documentations;
using Brivitro.Data.Base.Interfaces.Manipulation.Erd;
using Brivitro.Data.Base.Interfaces.Manipulation.History;
using Brivitro.Data.Base.Interfaces.Manipulation.InterfaceTables;
using Brivitro.Data.Base.Interfaces.Manipulation.Modules;
using Brivitro.Data.Base.Interfaces.Manipulation.Objects;
using Brivitro.Data.Base.Interfaces.Manipulation.PersonalSettings;
using Brivitro.Data.Base.Interfaces.Manipulation.Procedures;
using Brivitro.Data.Base.Interfaces.Manipulation.SchemaImportsAndChanges;
using Brivitro.Data.Base.Interfaces.Manipulation.Sessions;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.SqlServerCe.Commands.Manipulation.Documentations;
using Brivitro.Data.Sql.SqlServerCe.Commands.Manipulation.Modules;
using Brivitro.Data.Sql.SqlServerCe.Commands.Manipulation.Procedures;
using Brivitro.Data.Sql.SqlServerCe.Commands.Manipulation.Tables;
using Brivitro.Data.Commands.Enums;

namespace Brivitro.Data.Commands
{
    /// <summary>
    /// Hold all manipulation commands
    /// </summary>
    public class ManipulationCommandsSet<ConnectionType> : ManipulationCommandsSetBase
               where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Initialize new manipulation commands set
        /// </summary>
        /// <param name="databaseType">Type of source database</param>
        /// <param name="connectionString">Source repository connection string</param>
        public ManipulationCommandsSet(DatabaseType databaseType, string connectionString)
        {
            // One configuration object is created for the whole set. The local is passed on below,
            // so every command holds exactly the instance that ConfigurationData exposes.
            ConfigurationDataBase configurationData = CommandsSetBase.GetConfigutrationData(databaseType, connectionString);
            ConfigurationData = configurationData;
            // PostgreSQL, SqlServerCe, AzureSQLDatabase and AzureSQLDataWarehouse take the
            // SqlServerCe classes for the five groups in this branch. Any other DatabaseType value
            // falls to the else branch and gets the Sql.Base classes.
            if (databaseType == DatabaseType.PostgreSQL ||
                databaseType == DatabaseType.SqlServerCe
                || databaseType == DatabaseType.AzureSQLDatabase || databaseType == DatabaseType.AzureSQLDataWarehouse)
            {
                // Documentations, Modules, Tables and Procedures are written unqualified here, so
                // they resolve through the using directives to the Sql.SqlServerCe manipulation
                // namespaces. CustomFields has no such directive and is spelled out in full.
                Documentations = new DocumentationsCommandsBase<ConnectionType>(configurationData, connectionString);
                Modules = new ModulesCommandsBase<ConnectionType>(configurationData, connectionString);
                Tables = new TablesCommandsBase<ConnectionType>(configurationData, connectionString);
                Procedures = new ProceduresCommandsBase<ConnectionType>(configurationData, connectionString);
                CustomFields = new Sql.SqlServerCe.Commands.Manipulation.CustomFields.CustomFieldsCommandsBase<ConnectionType>(configurationData, connectionString);
            }
            else
            {
                // These are the same five properties, built from the Sql.Base namespaces. A group
                // added to only one branch would stay null for the database types that take the
                // other branch.
                Documentations = new Sql.Base.Commands.Manipulation.Documentations.DocumentationsCommandsBase<ConnectionType>(configurationData, connectionString);
                Modules = new Sql.Base.Commands.Manipulation.Modules.ModulesCommandsBase<ConnectionType>(configurationData, connectionString);
                Tables = new Sql.Base.Commands.Manipulation.Tables.TablesCommandsBase<ConnectionType>(configurationData, connectionString);
                Procedures = new Sql.Base.Commands.Manipulation.Procedures.ProceduresCommandsBase<ConnectionType>(configurationData, connectionString);
                CustomFields = new Sql.Base.Commands.Manipulation.CustomFields.CustomFieldsCommandsBase<ConnectionType>(configurationData, connectionString);
            }

            // From here on, the groups do not depend on databaseType. Relations, Constraints,
            // Columns and Triggers come from Sql.Base even when Tables above came from
            // SqlServerCe, so table-related work can combine both implementations.
            BusinessGlossaries = new Sql.Base.Commands.Manipulation.BusinessGlossaries.BusinessGlossariesCommandsBase<ConnectionType>(configurationData, connectionString);
            Erd = new Sql.Base.Commands.Manipulation.Erd.ErdCommandsBase<ConnectionType>(configurationData, connectionString);
            Dependencies = new Sql.Base.Commands.Manipulation.Dependencies.DependenciesCommandsBase<ConnectionType>(configurationData, connectionString);
            Relations = new Sql.Base.Commands.Manipulation.Tables.RelationsCommandsBase<ConnectionType>(configurationData, connectionString);
            Constraints = new Sql.Base.Commands.Manipulation.Tables.ConstraintsCommandsBase<ConnectionType>(configurationData, connectionString);
            Columns = new Sql.Base.Commands.Manipulation.Tables.ColumnsCommandsBase<ConnectionType>(configurationData, connectionString);
            Triggers = new Sql.Base.Commands.Manipulation.Tables.TriggersCommandsBase<ConnectionType>(configurationData, connectionString);
            // Parameters is built from the Sql.Base procedures namespace, while Procedures itself
            // may be the SqlServerCe variant chosen above.
            Parameters = new Sql.Base.Commands.Manipulation.Procedures.ParametersCommandsBase<ConnectionType>(configurationData, connectionString);
            Objects = new Sql.Base.Commands.Manipulation.Objects.ObjectsCommandsBase<ConnectionType>(configurationData, connectionString);
            SchemaImportsAndChanges = new Sql.Base.Commands.Manipulation.SchemaImportsAndChanges.SchemaImportsAndChangesCommandsBase<ConnectionType>(configurationData, connectionString);
            DataProfiling = new Sql.Base.Commands.Manipulation.DataProfiling.DataProfilingCommandsBase<ConnectionType>(configurationData, connectionString);
            PersonalSettings = new Sql.Base.Commands.Manipulation.PersonalSettings.PersonalSettingsCommandsBase<ConnectionType>(configurationData, connectionString);
            Classificator = new Sql.Base.Commands.Manipulation.Classificator.ClassificatorCommandsBase<ConnectionType>(configurationData, connectionString);
            DataProcesses = new Sql.Base.Commands.Manipulation.DataLineage.DataProcessesCommandsBase<ConnectionType>(configurationData, connectionString);
            // The Sessions implementation class is named SessionsCommandBase, singular Command,
            // unlike the other groups' CommandsBase classes.
            Sessions = new Sql.Base.Commands.Manipulation.Sessions.SessionsCommandBase<ConnectionType>(configurationData, connectionString);
            Community = new Sql.Base.Commands.Manipulation.Community.CommunityCommandsBase<ConnectionType>(configurationData, connectionString);
            DataFlows = new Sql.Base.Commands.Manipulation.DataLineage.DataFlowsCommandsBase<ConnectionType>(configurationData, connectionString);
            History = new Sql.Base.Commands.Manipulation.History.HistoryCommandsBase<ConnectionType>(configurationData, connectionString);
            // With this last assignment, every command property of the base class holds an object,
            // as long as none of the constructors above throws.
            InterfaceTables = new Sql.Base.Commands.Manipulation.InterfaceTables.InterfaceTablesCommandsBase<ConnectionType>(configurationData, connectionString);
        }
    }
}
