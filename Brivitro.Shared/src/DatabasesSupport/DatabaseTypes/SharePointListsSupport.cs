/*
 * Describes a list-based application source as constants: no counting, profiling or data quality,
 * and a single filterable object kind. Each member returns a literal or a newly built collection,
 * so reads are independent and need no particular order.
 */
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class SharePointListsSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort => "";

        public string FriendlyDisplayName => "SharePoint Lists";

        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.SharePointLists;

        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;

        public string TypeValue => "SHAREPOINT_LISTS";

        /// <summary>
        /// Offered only under the Applications import folder; a new list is built per read, so
        /// changes a caller makes do not carry over.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder> { SharedImportFolderEnum.ImportFolder.Applications };
        public string DocumentationLink => "https://brivitro.com/docs/sharepoint-lists?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;
        public SqlLanguage? SqlDialect => null;

        /// <summary>
        /// Lists are exposed to filtering as the Table kind only; the trailing comma is legal C#
        /// and adds no element.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            return new List<FilterObjectTypeEnum.FilterObjectType>
            {
                FilterObjectTypeEnum.FilterObjectType.Table,
            }.ToArray();
        }

        /// <summary>
        /// Both this method and GetFilterTypesNotSupportedForCount return empty arrays, never null:
        /// no server-level filters and no kinds kept out of counts.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            return new FilterObjectTypeEnum.FilterObjectType[] { };
        }

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
        {
            return new FilterObjectTypeEnum.FilterObjectType[] { };
        }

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
