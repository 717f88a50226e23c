/*
 * Supplies fixed descriptor values and capability flags for the connector type tagged DBT_CORE,
 * read through IDatabaseSupportShared. The seven descriptor properties are virtual so that
 * DBTCloudSupport can replace them, while the capability flags and filter methods are non-virtual
 * and shared by both types. Views are the only filterable object type, there is no SQL dialect,
 * and import-command creation is switched off over the base class.
 */
using System;
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class DBTCoreSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public virtual string DefaultConnectionPort
             => "";

        public virtual string FriendlyDisplayName
            => "dbt Core (beta)";

        public virtual SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType
            => SharedDatabaseTypeEnum.DatabaseType.DBTCore;

        public virtual SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass
            => SharedDatabaseClassEnum.DatabaseClass.Database;

        public virtual string TypeValue
            => "DBT_CORE";

        /// <summary>
        /// Builds a fresh one-item list on every read, so a caller that adds to or clears the
        /// result does not change what later callers see.
        /// </summary>
        public virtual List<SharedImportFolderEnum.ImportFolder> ImportFolders
            => new List<SharedImportFolderEnum.ImportFolder>
        {
           SharedImportFolderEnum.ImportFolder.ETL,
        };

        public virtual string DocumentationLink
            => "https://brivitro.com/docs/dbt?utm_source=App&utm_medium=App";

        public bool HasParentObjects
            => false;

        public bool CanShowObjectCounter
            => false;

        public bool HasEnabledProfiling
            => false;

        public bool SupportsDataQuality
            => false;

        /// <summary>
        /// Null means no SQL dialect is associated with this connector type.
        /// </summary>
        public SqlLanguage? SqlDialect
            => null;

        public override bool CanCreateImportCommand => false;

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            return new FilterObjectTypeEnum.FilterObjectType[] {
                FilterObjectTypeEnum.FilterObjectType.View,
            };
        }

        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            // Returns the runtime's shared zero-length array: an empty result rather than null,
            // with no allocation per call.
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
