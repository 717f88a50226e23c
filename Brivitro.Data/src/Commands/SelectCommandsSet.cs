/*
 * Builds the read-side command objects for one repository connection. As with the manipulation
 * set, a single configuration object comes from CommandsSetBase.GetConfigutrationData, is stored
 * in ConfigurationData, and is passed with the connection string to each command. Here the
 * database-type check does not change which classes are built. Both branches create the same
 * Search and BusinessGlossaries types, and every remaining group is fixed. All 27 command
 * properties of SelectCommandsSetBase, plus ConfigurationData, are assigned before the constructor
 * returns.
 */
using System.Data.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.SqlServerCe.Commands.Select.BusinessGlossaries;
using Brivitro.Data.Sql.SqlServerCe.Commands.Select.Search;
using Brivitro.Data.Commands.Enums;
using Brivitro.Data.Sql.Base.Commands.Select.Licenses;
using Brivitro.Data.Sql.Base.Commands.Select.Modules;
using Brivitro.Data.Sql.Base.Commands.Select.ObjectBrowser;
using System;
using Brivitro.Data.Base.Interfaces.Select.Erd;

namespace Brivitro.Data.Commands
{
    /// <summary>
    /// ConnectionType must be a DbConnection subclass with a public parameterless constructor. It
    /// is passed as the type argument to every command built here, so all of them share one
    /// provider type.
    /// </summary>
    public class SelectCommandsSet<ConnectionType> : SelectCommandsSetBase
        where ConnectionType : DbConnection, new()
    {
        public SelectCommandsSet(DatabaseType databaseType, string connectionString)
        {
            // Created once and shared, so ConfigurationData and all the commands hold the same
            // instance.
            ConfigurationDataBase configurationData = CommandsSetBase.GetConfigutrationData(databaseType, connectionString);
            ConfigurationData = configurationData;
            // Both branches use the same unqualified type names. Through the using directives,
            // these resolve to the Sql.SqlServerCe select namespaces for Search and
            // BusinessGlossaries, so every DatabaseType value gets those classes.
            if (databaseType == DatabaseType.PostgreSQL ||
                databaseType == DatabaseType.SqlServerCe ||
                databaseType == DatabaseType.AzureSQLDatabase ||
                databaseType == DatabaseType.AzureSQLDataWarehouse)
            {
                Search = new SearchCommandsBase<ConnectionType>(configurationData, connectionString);
                BusinessGlossaries = new BusinessGlossariesCommandsBase<ConnectionType>(configurationData, connectionString);
            }
            else
            {
                Search = new SearchCommandsBase<ConnectionType>(configurationData, connectionString);
                BusinessGlossaries = new BusinessGlossariesCommandsBase<ConnectionType>(configurationData, connectionString);
            }

            // The remaining groups come from Sql.Base for any database type. Licenses, Modules and
            // ObjectBrowser are written unqualified because their Sql.Base namespaces are imported
            // at the top.
            CustomFields = new Sql.Base.Commands.Select.CustomFields.CustomFieldsCommandsBase<ConnectionType>(configurationData, connectionString);
            Documentations = new Sql.Base.Commands.Select.Documentations.DocumentationsCommandsBase<ConnectionType>(configurationData, connectionString);
            Erd = new Sql.Base.Commands.Select.Erd.ErdCommandsBase<ConnectionType>(configurationData, connectionString);
            Dependencies = new Sql.Base.Commands.Select.Dependencies.DependenciesCommandsBase<ConnectionType>(configurationData, connectionString);
            Licenses = new LicensesCommandsBase<ConnectionType>(configurationData, connectionString);
            Modules = new ModulesCommandsBase<ConnectionType>(configurationData, connectionString);
            SchemaImportsAndChanges = new Sql.Base.Commands.Select.SchemaImportsAndChanges.SchemaImportsAndChangesCommandsBase<ConnectionType>(configurationData, connectionString);
            DataProfiling = new Sql.Base.Commands.Select.DataProfiling.DataProfilingCommandsBase<ConnectionType>(configurationData, connectionString);
            Procedures = new Sql.Base.Commands.Select.Procedures.ProceduresCommandsBase<ConnectionType>(configurationData, connectionString);
            Parameters = new Sql.Base.Commands.Select.Procedures.ParametersCommandsBase<ConnectionType>(configurationData, connectionString);
            // Progress and Repository are built like the other fixed groups, from their own
            // Sql.Base.Commands.Select sub-namespaces.
            Progress = new Sql.Base.Commands.Select.Progress.ProgressCommandsBase<ConnectionType>(configurationData, connectionString);
            Repository = new Sql.Base.Commands.Select.Repository.RepositoryCommandsBase<ConnectionType>(configurationData, connectionString);
            Columns = new Sql.Base.Commands.Select.Tables.ColumnsCommandsBase<ConnectionType>(configurationData, connectionString);
            Constraints = new Sql.Base.Commands.Select.Tables.ConstraintsCommandsBase<ConnectionType>(configurationData, connectionString);
            Relations = new Sql.Base.Commands.Select.Tables.RelationsCommandsBase<ConnectionType>(configurationData, connectionString);
            Tables = new Sql.Base.Commands.Select.Tables.TablesCommandsBase<ConnectionType>(configurationData, connectionString);
            Triggers = new Sql.Base.Commands.Select.Tables.TriggersCommandsBase<ConnectionType>(configurationData, connectionString);
            // PersonalSettingsCommandsBase sits directly in Sql.Base.Commands.Select, not in a
            // PersonalSettings sub-namespace like the other groups.
            PersonalSettings = new Sql.Base.Commands.Select.PersonalSettingsCommandsBase<ConnectionType>(configurationData, connectionString);
            Classificator = new Sql.Base.Commands.Select.Classificator.ClassificatorCommandsBase<ConnectionType>(configurationData, connectionString);
            DataProcesses = new Sql.Base.Commands.Select.DataLineage.DataProcessesCommandsBase<ConnectionType>(configurationData, connectionString);
            DataFlows = new Sql.Base.Commands.Select.DataLineage.DataFlowsCommandsBase<ConnectionType>(configurationData, connectionString);
            ObjectBrowser = new ObjectBrowserCommandsBase<ConnectionType>(configurationData, connectionString);
            Community = new Sql.Base.Commands.Select.Community.CommunityCommandsBase<ConnectionType>(configurationData, connectionString);
            History = new Sql.Base.Commands.Select.History.HistoryCommandsBase<ConnectionType>(configurationData, connectionString);
            // This is the last assignment. Once it runs, every property of SelectCommandsSetBase
            // refers to an object, unless one of the constructors above threw.
            InterfaceTables = new Sql.Base.Commands.Select.InterfaceTables.InterfaceTablesCommandsBase<ConnectionType>(configurationData, connectionString);
        }
    }
}
