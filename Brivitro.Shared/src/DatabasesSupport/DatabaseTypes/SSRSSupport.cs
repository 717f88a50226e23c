/*
 * Describes SQL Server Reporting Services as a reporting source with fixed answers: no default
 * port, no SQL dialect, reports and datasets as its filterable objects, and each feature flag it
 * declares turned off. Both members that would build SQL text throw NotSupportedException, so
 * callers must not ask this type for them.
 */
using System;
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// CanCreateImportCommand and HasImportUsingCustomFields are not declared here, so the
    /// interface takes them from DatabaseSupportSharedBase.
    /// </summary>
    internal class SSRSSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort => string.Empty;
        public string FriendlyDisplayName => "SQL Server Reporting Services (SSRS)";
        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.SSRS;
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Reporting;
        public string TypeValue => "SSRS";
        /// <summary>
        /// A new list is built on every read, so a caller that adds to it changes nothing for later
        /// callers.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new() { SharedImportFolderEnum.ImportFolder.BusinessIntelligence };
        public string DocumentationLink => "https://catalog-docs.example/docs/ssrs?utm_source=App&utm_medium=App";
        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;
        public bool SupportsDataQuality => false;
        public Parsers.Domain.SqlLanguage? SqlDialect => null;

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            return new FilterObjectTypeEnum.FilterObjectType[] { FilterObjectTypeEnum.FilterObjectType.Report, FilterObjectTypeEnum.FilterObjectType.Dataset };
        }
        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            return [];
        }

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
        {
            return [];
        }

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new NotSupportedException();
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new NotSupportedException();
        }
    }
}
