/*
 * Describes a custom connector whose own identity is fixed: display name, enum value, type code
 * and a single import folder. Its filtering, profiling, dialect and SQL-fragment answers come from
 * another support object instead. The typed constructor asks DatabaseSupportFactoryShared for the
 * support of the given underlying type and stores it. Each forwarding member then returns that
 * object's answer unchanged, so for filters and SQL text a custom connector behaves like the type
 * it wraps.
 */
using System.Linq;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using static Brivitro.Shared.Enums.SharedImportFolderEnum;
using static Brivitro.Shared.Enums.SharedDatabaseClassEnum;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    class CustomConnectorSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        /// <summary>
        /// Set only by the typed constructor; the parameterless constructor leaves it null.
        /// </summary>
        private readonly IDatabaseSupportShared databaseSupport;

        public CustomConnectorSupport()
        {
        }

        public CustomConnectorSupport(DatabaseType? databaseType)
        {
            // Resolved once here, so every later forwarding call reuses this instance rather than
            // asking the factory again.
            databaseSupport = DatabaseSupportFactoryShared.GetDatabaseSupport(databaseType, false);
        }

        #region IDatabaseSupportShared 

        public string DefaultConnectionPort => string.Empty; // don't change - listed in DT-7566

        public string FriendlyDisplayName => "Custom Connector"; // don't change - listed in DT-7566

        public DatabaseType SupportedDatabaseType => DatabaseType.CustomConnector;

        public DatabaseClass SupportedDatabaseClass => DatabaseClass.Database;

        public string TypeValue => "CUSTOM_CONNECTOR"; // don't change - listed in DT-7566

        public new System.Collections.Generic.List<ImportFolder> ImportFolders
        {
            get
            {
                return new[] {
                    ImportFolder.CustomConnectors
                }.ToList();
            }
        }
        
        public string DocumentationLink => $"https://vendor.example/docs/custom-connectors?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;

        public bool HasEnabledProfiling => databaseSupport.HasEnabledProfiling;

        public bool SupportsDataQuality => false;

        /// <summary>
        /// The null-conditional access makes this return null when databaseSupport was never set.
        /// </summary>
        public SqlLanguage? SqlDialect => databaseSupport?.SqlDialect;

        public FilterObjectType[] GetFilterObjectTypes()
            => databaseSupport.GetFilterObjectTypes();

        public FilterObjectType[] GetServerLevelFilterObjectTypes()
            => databaseSupport.GetServerLevelFilterObjectTypes();

        public FilterObjectType[] GetFilterTypesNotSupportedForCount()
            => databaseSupport.GetFilterTypesNotSupportedForCount();

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
            => databaseSupport.GetFilterRuleConcatenation(schemaFieldName, nameFieldName);

        public string GetQueryForDataLength(string tableAlias)
            => databaseSupport.GetQueryForDataLength(tableAlias);
        #endregion
    }
}
