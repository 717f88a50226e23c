/*
 * Describes a Coalesce source, marked as beta in its display name, with no default port and the
 * ETL import folder. Its only filterable object kind is graph nodes and edges. It is the only
 * source in this set that reports it can show an object counter. All values are fixed or rebuilt
 * per call, so the class keeps no state. Neither SQL-text method is available; both throw
 * NotImplementedException.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using System.Collections.Generic;
using static Brivitro.Shared.Enums.SharedDatabaseClassEnum;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;
using static Brivitro.Shared.Enums.SharedImportFolderEnum;
using DatabaseType = Brivitro.Shared.Enums.SharedDatabaseTypeEnum.DatabaseType;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    class CoalesceSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort => "";

        public string FriendlyDisplayName => "Coalesce (beta)";

        public DatabaseType SupportedDatabaseType => DatabaseType.Coalesce;

        public string TypeValue => "COALESCE";

        public List<ImportFolder> ImportFolders => new List<ImportFolder>() { ImportFolder.ETL };

        public string DocumentationLink => "https://brivitro.com/docs/coalesce?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => true;

        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;

        /// <summary>
        /// Implemented explicitly, so SupportedDatabaseClass is reachable only through an
        /// IDatabaseSupportShared reference; code holding a CoalesceSupport variable cannot read it
        /// directly.
        /// </summary>
        DatabaseClass IDatabaseSupportShared.SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;

        public SqlLanguage? SqlDialect => null;

        public FilterObjectType[] GetFilterObjectTypes()
        {
            return new[]
            {
                FilterObjectType.GraphNodeEdge,
            };
        }

        public FilterObjectType[] GetServerLevelFilterObjectTypes() => new FilterObjectType[] { };

        /// <summary>
        /// Empty, so no object kind is excluded from counting; this matters here because counting
        /// is switched on.
        /// </summary>
        public FilterObjectType[] GetFilterTypesNotSupportedForCount() => new FilterObjectType[] { };

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new System.NotImplementedException();
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new System.NotImplementedException();
        }
    }
}
