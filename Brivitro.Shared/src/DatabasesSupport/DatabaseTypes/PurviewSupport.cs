/*
 * Describes the Microsoft Purview source type to shared code through fixed display and type
 * strings, a default port string, where it sits among import folders, capability flags and the
 * object types offered for filtering. Every member returns a constant or a newly built collection,
 * so an instance holds no state and can be reused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    public class PurviewSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort => "21000";
        public string FriendlyDisplayName => "Microsoft Purview";
        public string TypeValue => "PURVIEW";
        public string DocumentationLink => "https://brivitro.com/docs/purview?utm_source=App&utm_medium=App";
        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.Purview;
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
        /// <summary>
        /// A new single-item list is built on each read, so a caller that adds to it or removes
        /// from it does not change what the next reader sees.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new() { SharedImportFolderEnum.ImportFolder.Catalogs };
        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;
        public bool SupportsDataQuality => false;
        public override bool HasImportUsingCustomFields => true;
        public SqlLanguage? SqlDialect => null;
        public override bool CanCreateImportCommand => false;
        /// <summary>
        /// Copies the shared FilterTypesStoredInTablesTable collection into a new array on each
        /// call. This type therefore offers exactly the filter types that collection holds, and
        /// callers can change the result without touching the collection.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            return FilterObjectTypeEnum.FilterTypesStoredInTablesTable.ToArray();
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
            throw new NotSupportedException();
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new NotImplementedException();
        }
    }
}
