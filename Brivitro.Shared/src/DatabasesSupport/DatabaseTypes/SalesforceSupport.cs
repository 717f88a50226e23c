/*
 * Describes Salesforce to shared code as a database-class source filed under the Databases and
 * Applications folders. It has a default port string, no SQL dialect and all capability flags off,
 * and tables are its only filterable object type. It holds no state.
 */
using System;
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    class SalesforceSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        /// <summary>
        /// Unlike the reporting types here, this returns a port string, so connection defaults can
        /// be filled in for this source.
        /// </summary>
        public string DefaultConnectionPort => "443";
        public string FriendlyDisplayName => "Salesforce";
        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.Salesforce;
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
        public string TypeValue => "SALESFORCE";
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders
        {
            get => new() { SharedImportFolderEnum.ImportFolder.Databases, SharedImportFolderEnum.ImportFolder.Applications };
        }
        public string DocumentationLink => "https://brivitro.com/docs/salesforce?utm_source=App&utm_medium=App";
        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;
        public bool SupportsDataQuality => false;
        public SqlLanguage? SqlDialect => null;

        /// <summary>
        /// Returns a one-element array holding only Table, so views, procedures and functions are
        /// not offered for this source.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            return new[]
            {
                FilterObjectTypeEnum.FilterObjectType.Table
            };
        }

        /// <summary>
        /// This method and GetFilterTypesNotSupportedForCount both return the shared empty array.
        /// No filter type is treated as server-level or excluded from counting.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            return Array.Empty<FilterObjectTypeEnum.FilterObjectType>();
        }

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
        {
            return Array.Empty<FilterObjectTypeEnum.FilterObjectType>();
        }

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new NotImplementedException();
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new NotImplementedException();
        }
    }
}
