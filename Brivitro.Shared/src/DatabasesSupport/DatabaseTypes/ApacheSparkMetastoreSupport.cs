/*
 * Describes the Spark-with-metastore source to the shared layer through IDatabaseSupportShared, on
 * top of DatabaseSupportSharedBase. Its display name, type enum and type code are virtual, so a
 * subclass can stand for another source and keep everything else. Everything else means the
 * databases folder, switched-off capability flags, filters on tables, views and functions, and a
 * data-length query returning null.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class ApacheSparkMetastoreSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort => "";

        /// <summary>
        /// Virtual along with SupportedDatabaseType and TypeValue; a subclass should override all
        /// three together so name, enum and code still match.
        /// </summary>
        public virtual string FriendlyDisplayName => "Apache Spark (with Hive Metastore)";

        public virtual SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.ApacheSparkMetastore;

        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;

        public virtual string TypeValue => "SPARK_METASTORE";

        /// <summary>
        /// Only the databases folder; a new list is built on each read.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder>() { SharedImportFolderEnum.ImportFolder.Databases };

        public string DocumentationLink => "https://docs.vendor.example/docs/apache-spark-hive-metastore?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;

        public Parsers.Domain.SqlLanguage? SqlDialect => null;

        /// <summary>
        /// Each call returns a new array of tables, views and functions.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new FilterObjectTypeEnum.FilterObjectType[]
        {
            FilterObjectTypeEnum.FilterObjectType.Table,
            FilterObjectTypeEnum.FilterObjectType.View,
            FilterObjectTypeEnum.FilterObjectType.Function
        };
        /// <summary>
        /// Both arrays are empty: no server-level filter kinds and none excluded from counting.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes() => new FilterObjectTypeEnum.FilterObjectType[0];
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount() => new FilterObjectTypeEnum.FilterObjectType[0];

        /// <summary>
        /// Throws NotSupportedException, so filter rules for this type cannot join schema and name
        /// fields.
        /// </summary>
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gives a select-list fragment with a null data_length column; tableAlias is unused
        /// because the fragment refers to no column.
        /// </summary>
        public string GetQueryForDataLength(string tableAlias)
        {
            return "null as 'data_length'";
        }
    }
}
