/*
 * Describes a file-transfer storage source. It is the only type in this group with a default port,
 * 22, and the only one filed under the Storage import folder. It offers no filter object types at
 * any level, no object counter, no profiling and no data quality. It opts out of import command
 * creation by overriding the shared base. Both SQL-building methods throw NotSupportedException,
 * which matches the null SqlDialect.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    class FtpSftpSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        /// <summary>
        /// The port is returned as text, as for the other types. Callers that need a number must
        /// parse it.
        /// </summary>
        public string DefaultConnectionPort => "22";
        public string FriendlyDisplayName => "FTP/SFTP";
        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.FtpSftp;
        public string TypeValue => "FTP_SFTP";
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder>() { SharedImportFolderEnum.ImportFolder.Storage };
        public string DocumentationLink => string.Empty;
        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;
        public bool SupportsDataQuality => false;
        public SqlLanguage? SqlDialect => null;
        /// <summary>
        /// This is the only override in the class. Without it, the base class value would apply.
        /// </summary>
        public override bool CanCreateImportCommand => false;

        /// <summary>
        /// An empty array, so any filter list built from it has no entries.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => Array.Empty<FilterObjectTypeEnum.FilterObjectType>();

        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes() => Array.Empty<FilterObjectTypeEnum.FilterObjectType>();
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount() => Array.Empty<FilterObjectTypeEnum.FilterObjectType>();
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName) => throw new NotSupportedException();
        public string GetQueryForDataLength(string tableAlias) => throw new NotSupportedException();
    }
}
