/*
 * Describes the Redash reporting source to shared code: names, type value, a single business
 * intelligence import folder, capability flags that are all false and three filterable object
 * types. It has no SQL dialect and no default port, and it keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    class RedashSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        /// <summary>
        /// Reading the port throws NotSupportedException, so any caller that builds connection
        /// defaults must skip this type.
        /// </summary>
        public string DefaultConnectionPort => throw new NotSupportedException();
        public string FriendlyDisplayName => "Redash";
        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.Redash;
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Reporting;
        public string TypeValue => "REDASH";
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders
        {
            get => new() { SharedImportFolderEnum.ImportFolder.BusinessIntelligence };
        }
        public string DocumentationLink => "https://brivitro.com/docs/redash?utm_source=App&utm_medium=App";
        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;
        public bool SupportsDataQuality => false;
        /// <summary>
        /// Null means no parser language applies, so callers holding this nullable value must test
        /// HasValue before they use it.
        /// </summary>
        public SqlLanguage? SqlDialect => null;

        /// <summary>
        /// Offers Dashboard, Dataset and Visualization, in that order. It is the only type in this
        /// group that lists Visualization.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            return new[]
            {
                FilterObjectTypeEnum.FilterObjectType.Dashboard,
                FilterObjectTypeEnum.FilterObjectType.Dataset,
                FilterObjectTypeEnum.FilterObjectType.Visualization
            };
        }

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
