/*
 * Describes the pasted-metadata database source to the shared layer through constants. It declares
 * no port and no SQL dialect, turns off profiling, data quality and the object counter, and offers
 * only tables and procedures as filter types. No state is kept, so the order in which members are
 * read does not matter.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class PasteMetadataSupport : DatabaseSupportSharedBase, Interfaces.IDatabaseSupportShared
    {
        public string DefaultConnectionPort => "";

        public string FriendlyDisplayName => "Paste Metadata";

        public Enums.SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => Enums.SharedDatabaseTypeEnum.DatabaseType.PasteMetadata;

        /// <summary>
        /// This source is classed as Database, while the reporting variant of pasted metadata
        /// reports Reporting.
        /// </summary>
        public Enums.SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => Enums.SharedDatabaseClassEnum.DatabaseClass.Database;
        public string TypeValue => "PASTE_METADATA";
        public List<Enums.SharedImportFolderEnum.ImportFolder> ImportFolders =>
           new List<Enums.SharedImportFolderEnum.ImportFolder>() { Enums.SharedImportFolderEnum.ImportFolder.Generic };
        public string DocumentationLink => "https://docs.example/docs/copy-paste-import?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;
        public bool SupportsDataQuality { get => false; }

        /// <summary>
        /// A null dialect tells callers that there is no SQL language to parse for this source.
        /// </summary>
        public Parsers.Domain.SqlLanguage? SqlDialect
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Overrides the base class default with false.
        /// </summary>
        public override bool CanCreateImportCommand => false;

        public Enums.FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            // A fresh two-element array is returned on every call, with Table first.
            return new[] {
                    Enums.FilterObjectTypeEnum.FilterObjectType.Table,
                    Enums.FilterObjectTypeEnum.FilterObjectType.Procedure
                        };
        }

        public Enums.FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            return Array.Empty<Enums.FilterObjectTypeEnum.FilterObjectType>();
        }

        public Enums.FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
        {
            return Array.Empty<Enums.FilterObjectTypeEnum.FilterObjectType>();
        }

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            // Uses + to join the two parts, so "schema" and "name" become schema + '.' + name.
            return schemaFieldName + " + '.' + " + nameFieldName;
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            //should always be null
            return null;
        }
    }
}
