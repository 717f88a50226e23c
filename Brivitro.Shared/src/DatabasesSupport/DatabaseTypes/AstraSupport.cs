/*
 * Describes the Astra DB source to the shared layer as fixed values through
 * IDatabaseSupportShared, on top of DatabaseSupportSharedBase. It supplies a default port, display
 * name, type code, a single import folder, a documentation link and switched-off capability flags.
 * It also lists tables, views and functions as the object kinds a filter can target. Each member
 * shown is expression-bodied, so the class holds no state between calls.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class AstraSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        /// <summary>
        /// The port is stored as text; code that needs it as a number has to parse it.
        /// </summary>
        public string DefaultConnectionPort => "9042";

        public string FriendlyDisplayName => "Astra DB";

        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.Astra;

        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;

        public string TypeValue => "ASTRADB";

        /// <summary>
        /// Filed only under the databases folder; each read builds a new list.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder>() { SharedImportFolderEnum.ImportFolder.Databases };

        public string DocumentationLink => "https://docs.vendor.example/docs/astra?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        /// <summary>
        /// Object counting, profiling and data quality are all turned off for this type.
        /// </summary>
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;

        /// <summary>
        /// Null means no SQL dialect is given for this source.
        /// </summary>
        public Parsers.Domain.SqlLanguage? SqlDialect => null;

        /// <summary>
        /// A new array per call, so a caller editing it does not affect later calls.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new FilterObjectTypeEnum.FilterObjectType[]
        {
            FilterObjectTypeEnum.FilterObjectType.Table,
            FilterObjectTypeEnum.FilterObjectType.View,
            FilterObjectTypeEnum.FilterObjectType.Function
        };

        /// <summary>
        /// Empty, so no filter kinds apply at server level.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes() => new FilterObjectTypeEnum.FilterObjectType[0];

        /// <summary>
        /// Empty, so every filter kind stays eligible for counting.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount() => new FilterObjectTypeEnum.FilterObjectType[0];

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
