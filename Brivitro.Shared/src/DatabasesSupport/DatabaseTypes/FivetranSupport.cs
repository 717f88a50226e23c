/*
 * Describes an ETL-class source to the shared layer through fixed property values and a few filter
 * methods. The properties give its display name, type code, class, a single ETL import folder and
 * its feature flags. Filtering offers only ETL programs, and the two SQL-building methods throw
 * NotSupportedException, which matches SqlDialect being null. Callers should not ask this type for
 * SQL fragments.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    class FivetranSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        /// <summary>
        /// An empty string rather than null or a number, so callers get no default port for this
        /// type.
        /// </summary>
        public string DefaultConnectionPort => string.Empty;
        public string FriendlyDisplayName => "Fivetran";
        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.Fivetran;
        public string TypeValue => "FIVETRAN";
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
        /// <summary>
        /// A new list is built on each read, so a caller that changes the returned list changes
        /// only its own copy.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder>() { SharedImportFolderEnum.ImportFolder.ETL };
        public string DocumentationLink => "https://product.example/docs/fivetran?utm_source=App&utm_medium=App";
        public bool HasParentObjects => false;
        public SqlLanguage? SqlDialect => null;
        public bool CanShowObjectCounter => true;
        public bool HasEnabledProfiling => false;
        public bool SupportsDataQuality => false;

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new FilterObjectTypeEnum.FilterObjectType[]
        {
            FilterObjectTypeEnum.FilterObjectType.ETLProgram
        };
        /// <summary>
        /// Throws on every call, so no schema-and-name filter expression exists for this type.
        /// </summary>
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName) => throw new NotSupportedException();
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount() => Array.Empty<FilterObjectTypeEnum.FilterObjectType>();
        public string GetQueryForDataLength(string tableAlias) => throw new NotSupportedException();
        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes() => Array.Empty<FilterObjectTypeEnum.FilterObjectType>();
    }
}
