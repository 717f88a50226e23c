/*
 * Describes the Hive-with-metastore source to the shared layer through IDatabaseSupportShared, on
 * top of DatabaseSupportSharedBase. The display name, type enum and type code are virtual, so a
 * subclass can present itself as another source. It would still keep the folders, flags, filter
 * kinds and data-length fragment defined here. Filters target tables, views and functions, and the
 * data-length query yields only a null column.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class ApacheHiveMetastoreSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort => "";

        /// <summary>
        /// Virtual, like SupportedDatabaseType and TypeValue below; a subclass that overrides one
        /// but not the others ends up with a name, enum and code that disagree.
        /// </summary>
        public virtual string FriendlyDisplayName => "Apache Hive (with Hive Metastore)";

        public virtual SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.ApacheHiveMetastore;

        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;

        public virtual string TypeValue => "HIVE_WITH_METASTORE";

        /// <summary>
        /// Appears under both the databases and catalogs folders; each read builds a new list.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder>() { SharedImportFolderEnum.ImportFolder.Databases, SharedImportFolderEnum.ImportFolder.Catalogs };

        public string DocumentationLink => "https://docs.vendor.example/docs/apache-hive-metastore?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        /// <summary>
        /// Object counting, profiling and data quality are all switched off.
        /// </summary>
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;

        public Parsers.Domain.SqlLanguage? SqlDialect => null;

        /// <summary>
        /// A new array is built on every call, so callers may change it freely.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new FilterObjectTypeEnum.FilterObjectType[]
        {
            FilterObjectTypeEnum.FilterObjectType.Table,
            FilterObjectTypeEnum.FilterObjectType.View,
            FilterObjectTypeEnum.FilterObjectType.Function
        };
        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes() => new FilterObjectTypeEnum.FilterObjectType[0];

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount() => new FilterObjectTypeEnum.FilterObjectType[0];

        /// <summary>
        /// Throws NotSupportedException, so no filter-rule concatenation is available for this
        /// type.
        /// </summary>
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns a fixed select-list fragment giving a column named data_length that holds null.
        /// tableAlias goes unused because no table column is read.
        /// </summary>
        public string GetQueryForDataLength(string tableAlias)
        {
            return "null as 'data_length'";
        }
    }
}
