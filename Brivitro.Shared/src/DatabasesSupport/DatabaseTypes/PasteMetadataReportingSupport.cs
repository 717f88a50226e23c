/*
 * Describes the pasted-metadata reporting source to the shared layer entirely through constants.
 * It declares no port and no SQL dialect, turns off profiling, data quality and the object
 * counter, and limits filtering to reporting object types. Nothing is stored, so members can be
 * read at any time and in any order.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class PasteMetadataReportingSupport : DatabaseSupportSharedBase, Interfaces.IDatabaseSupportShared
    {
        public string DefaultConnectionPort => "";

        public string FriendlyDisplayName => "Paste Metadata Reporting";

        public Enums.SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => Enums.SharedDatabaseTypeEnum.DatabaseType.PasteMetadataReporting;
        /// <summary>
        /// This source is classed as Reporting, while PasteMetadataSupport, which is otherwise
        /// alike, reports Database.
        /// </summary>
        public Enums.SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => Enums.SharedDatabaseClassEnum.DatabaseClass.Reporting;
        public string TypeValue => "PASTE_METADATA_REPORTING";
        public List<Enums.SharedImportFolderEnum.ImportFolder> ImportFolders =>
           new List<Enums.SharedImportFolderEnum.ImportFolder>() { Enums.SharedImportFolderEnum.ImportFolder.Generic };
        public string DocumentationLink => "https://docs.example/docs/copy-paste-import?utm_source=App&utm_medium=App";
        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;
        public bool SupportsDataQuality { get => false; }
        /// <summary>
        /// Null means that no SQL dialect is offered, so callers must check for null before using
        /// the value.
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
            // A new array is built per call, and it holds only the four reporting object types.
            return new[] {
                    Enums.FilterObjectTypeEnum.FilterObjectType.Dataset,
                    Enums.FilterObjectTypeEnum.FilterObjectType.Visualization,
                    Enums.FilterObjectTypeEnum.FilterObjectType.Report,
                    Enums.FilterObjectTypeEnum.FilterObjectType.Dashboard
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
            // Joins the names with + rather than ||, so "s" and "n" give s + '.' + n.
            return schemaFieldName + " + '.' + " + nameFieldName;
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            //should always be null
            return null;
        }
    }
}
