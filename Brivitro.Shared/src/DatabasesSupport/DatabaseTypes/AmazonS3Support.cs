/*
 * Describes the Amazon S3 storage source to the shared layer through IDatabaseSupportShared, with
 * further defaults from DatabaseSupportSharedBase. It supplies the display name, type code, import
 * folders, documentation link and capability flags as constants. It also overrides a base setting
 * so that no import command is created for this source. It reports the Database class even though
 * it is filed under the storage folder.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class AmazonS3Support : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort => "";

        public string FriendlyDisplayName => "Amazon S3";

        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.AmazonS3;

        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;

        public string TypeValue => "AMAZON_S3";

        /// <summary>
        /// Listed under the storage and AWS folders; each read returns a new list, so callers
        /// cannot alter what others see.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder>() {
            SharedImportFolderEnum.ImportFolder.Storage,
            SharedImportFolderEnum.ImportFolder.AWS
        };

        public string DocumentationLink => "https://docs.vendor.example/docs/amazon-s3?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        /// <summary>
        /// Null means no SQL dialect is given for this source.
        /// </summary>
        public Parsers.Domain.SqlLanguage? SqlDialect => null;

        /// <summary>
        /// Object counting, profiling and data quality are all turned off here.
        /// </summary>
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;
        public bool SupportsDataQuality => false;
        /// <summary>
        /// Overrides the base value so that this source offers no import command.
        /// </summary>
        public override bool CanCreateImportCommand => false;

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            throw new NotImplementedException();
        }

        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            throw new NotImplementedException();
        }

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
        {
            throw new NotImplementedException();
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
