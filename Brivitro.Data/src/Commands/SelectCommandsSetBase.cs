/*
 * Declares what a select command set offers: the shared ConfigurationData and 27 read-command
 * groups, each typed by an interface from Brivitro.Data.Base.Interfaces.Select. Setters are
 * protected, so a derived constructor such as SelectCommandsSet fixes the values and callers only
 * read them. The class itself assigns nothing, so every property stays null until a subclass sets
 * it.
 */
using Brivitro.Data.Base.Interfaces.Select.BusinessGlossaries;
using Brivitro.Data.Base.Interfaces.Select.Classificator;
using Brivitro.Data.Base.Interfaces.Select.Community;
using Brivitro.Data.Base.Interfaces.Select.CustomFields;
using Brivitro.Data.Base.Interfaces.Select.DataLineage;
using Brivitro.Data.Base.Interfaces.Select.DataProfiling;
using Brivitro.Data.Base.Interfaces.Select.Dependencies;
using Brivitro.Data.Base.Interfaces.Select.Documentations;
using Brivitro.Data.Base.Interfaces.Select.Erd;
using Brivitro.Data.Base.Interfaces.Select.History;
using Brivitro.Data.Base.Interfaces.Select.InterfaceTables;
using Brivitro.Data.Base.Interfaces.Select.Licenses;
using Brivitro.Data.Base.Interfaces.Select.Modules;
using Brivitro.Data.Base.Interfaces.Select.ObjectBrowser;
using Brivitro.Data.Base.Interfaces.Select.PersonalSettings;
using Brivitro.Data.Base.Interfaces.Select.Procedures;
using Brivitro.Data.Base.Interfaces.Select.Progress;
using Brivitro.Data.Base.Interfaces.Select.Repository;
using Brivitro.Data.Base.Interfaces.Select.Search;
using Brivitro.Data.Base.Interfaces.Select.SchemaImportsAndChanges;
using Brivitro.Data.Sql.Base.Configuration;

namespace Brivitro.Data.Commands
{
    /// <summary>
    /// Holds all Select commands with their contexts
    /// </summary>
    public abstract class SelectCommandsSetBase
    {
        /// <summary>
        /// This is the configuration used by the commands of this set. Subclasses store the same
        /// instance they pass to each command.
        /// </summary>
        public ConfigurationDataBase ConfigurationData { get; protected set; }

        /// <summary>
        /// These interfaces share names with the manipulation ones, such as ICustomFieldsCommands
        /// and IModulesCommands. They come from the Select namespaces imported above, so they are
        /// different types from the properties of ManipulationCommandsSetBase.
        /// </summary>
        public ICustomFieldsCommands CustomFields { get; protected set; }
        public IDocumentationsCommands Documentations { get; protected set; }
        public IBusinessGlossariesCommands BusinessGlossaries { get; protected set; }
        public IErdCommands Erd { get; protected set; }
        public IDependenciesCommands Dependencies { get; protected set; }
        public ISearchCommands Search { get; protected set; }
        public ILicensesCommands Licenses { get; protected set; }
        public IModulesCommands Modules { get; protected set; }
        public ISchemaImportsAndChangesCommands SchemaImportsAndChanges { get; protected set; }
        public IDataProfilingCommands DataProfiling { get; protected set; }
        public IProceduresCommands Procedures { get; protected set; }
        public IParametersCommands Parameters { get; protected set; }
        public IProgressCommands Progress { get; protected set; }
        public IRepositoryCommands Repository { get; protected set; }
        /// <summary>
        /// The Tables-group interfaces are namespace-qualified because
        /// Base.Interfaces.Select.Tables is not imported. From here, Base resolves to
        /// Brivitro.Data.Base.
        /// </summary>
        public Base.Interfaces.Select.Tables.IColumnsCommands Columns { get; protected set; }
        public Base.Interfaces.Select.Tables.IConstraintsCommands Constraints { get; protected set; }
        public Base.Interfaces.Select.Tables.IRelationsCommands Relations { get; protected set; }
        public Base.Interfaces.Select.Tables.ITablesCommands Tables { get; protected set; }
        public Base.Interfaces.Select.Tables.ITriggersCommands Triggers { get; protected set; }
        public IPersonalSettingsCommands PersonalSettings { get; protected set; }
        public IClassificatorCommands Classificator { get; protected set; }
        public IDataProcessesCommands DataProcesses { get; protected set; }
        public IDataFlowsCommands DataFlows { get; protected set; }
        /// <summary>
        /// Search, Licenses, Progress, Repository and ObjectBrowser have no counterpart in
        /// ManipulationCommandsSetBase. Objects and Sessions, in turn, appear only there.
        /// </summary>
        public IObjectBrowserCommands ObjectBrowser { get; protected set; }
        public ICommunityCommands Community { get; protected set; }
        public IHistoryCommands History { get; protected set; }
        public IInterfaceTablesCommands InterfaceTables { get; protected set; }
    }
}
