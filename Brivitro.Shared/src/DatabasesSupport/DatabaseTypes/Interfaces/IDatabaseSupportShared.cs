/*
 * Describes one kind of data source to the rest of the program: its identity and display text, its
 * import folders, its feature flags, and the SQL fragments it can build for filtering and data
 * size queries. The implementations shown answer from fixed values.
 */
using Brivitro.Shared.Enums;
using Parsers.Domain;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces
{
    public interface IDatabaseSupportShared
    {
        string DefaultConnectionPort { get; }
        string FriendlyDisplayName { get; }
        SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType { get; }
        SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass { get; }
        string TypeValue { get; }
        List<SharedImportFolderEnum.ImportFolder> ImportFolders { get; }
        string DocumentationLink { get; }
        bool HasParentObjects { get; }
        bool CanCreateImportCommand { get; }
        bool CanShowObjectCounter { get; }
        bool HasEnabledProfiling { get; }
        bool HasImportUsingCustomFields { get; }
        bool SupportsDataQuality { get; }
        SqlLanguage? SqlDialect { get; }

        FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes();
        FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes();
        /// <summary>
        /// An implementation without SQL support may throw NotSupportedException here, as
        /// SSRSSupport does, so callers must know the source kind first.
        /// </summary>
        string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName);
        string GetQueryForDataLength(string tableAlias);
        FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount();
    }
}
