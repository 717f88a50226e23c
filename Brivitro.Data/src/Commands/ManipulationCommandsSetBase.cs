/*
 * Exposes the data-modification command groups as interface-typed properties, one per area such as
 * tables, columns, documentation, glossaries, profiling and dependencies, along with the
 * configuration data they run against. Every setter is protected, so only a derived class can
 * assign a value. This class assigns none itself, so each property stays null until a subclass
 * fills it. The Workgroup region groups the community, personal settings, classification, data
 * process, session, data flow and history commands. The Documenter region holds the
 * interface-table commands.
 */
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
using Brivitro.Data.Base.Interfaces.Manipulation.Tables;
using Brivitro.Data.Sql.Base.Configuration;

namespace Brivitro.Data.Commands
{
    /// <summary>
    /// The class is not abstract, so it can be created directly, but then every property reads as
    /// null.
    /// </summary>
    public class ManipulationCommandsSetBase
    {
        /// <summary>
        /// Shared configuration for the command groups; callers can read it, and only a subclass
        /// sets it.
        /// </summary>
        public ConfigurationDataBase ConfigurationData { get; protected set; }
        public ICustomFieldsCommands CustomFields { get; protected set; }
        public IDocumentationsCommands Documentations { get; protected set; }
        public IBusinessGlossariesCommands BusinessGlossaries { get; protected set; }
        public IErdCommands Erd { get; protected set; }
        public IDependenciesCommands Dependencies { get; protected set; }
        public IModulesCommands Modules { get; protected set; }
        public ITablesCommands Tables { get; protected set; }
        public IColumnsCommands Columns { get; protected set; }
        public IRelationsCommands Relations { get; protected set; }
        public IConstraintsCommands Constraints { get; protected set; }
        public ITriggersCommands Triggers { get; protected set; }
        public IProceduresCommands Procedures { get; protected set; }
        public IParametersCommands Parameters { get; protected set; }
        public IObjectsCommands Objects { get; protected set; }
        public ISchemaImportsAndChangesCommands SchemaImportsAndChanges { get; protected set; }
        public IDataProfilingCommands DataProfiling { get; protected set; }

        #region Workgroup 

        public ICommunityCommands Community { get; protected set; }

        public IPersonalSettingsCommands PersonalSettings { get; protected set; }

        public IClassificatorCommands Classificator { get; protected set; }

        public IDataProcessesCommands DataProcesses { get; protected set; }

        public ISessionsCommands Sessions { get; protected set; }

        public IDataFlowsCommands DataFlows { get; protected set; }

        public IHistoryCommands History { get; protected set; }

        #endregion

        #region Documenter

        public IInterfaceTablesCommands InterfaceTables { get; protected set; }
        #endregion
    }
}
