/*
 * Describes a metastore database source with the same shape as HiveMetastoreAzureSQLSupport. It
 * shares the Databases folder and the table, view and function filters, and has no counter,
 * profiling or data quality. The display name, type enum and type code are virtual, so a subclass
 * can change only these. The data-length fragment is a constant null column, and filter-rule
 * concatenation throws NotSupportedException.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    class HiveMetastoreMariaDBSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        /// <summary>
        /// An empty string, so callers get no default port.
        /// </summary>
        public string DefaultConnectionPort => "";
        public virtual string FriendlyDisplayName => "Hive Metastore - MariaDB";
        public virtual SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreMariaDB;
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
        public virtual string TypeValue => "HIVE_METASTORE_MARIADB";
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder>() { SharedImportFolderEnum.ImportFolder.Databases };
        public string DocumentationLink => "https://product.example/docs/apache-hive-metastore?utm_source=App&utm_medium=App";
        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;
        public bool SupportsDataQuality => false;
        public SqlLanguage? SqlDialect => null;

        /// <summary>
        /// Three object types are offered, with no procedures.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new FilterObjectTypeEnum.FilterObjectType[]
        {
            FilterObjectTypeEnum.FilterObjectType.Table,
            FilterObjectTypeEnum.FilterObjectType.View,
            FilterObjectTypeEnum.FilterObjectType.Function
        };
        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes() => Array.Empty<FilterObjectTypeEnum.FilterObjectType>();
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount() => Array.Empty<FilterObjectTypeEnum.FilterObjectType>();
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName) => throw new NotSupportedException();
        /// <summary>
        /// tableAlias is ignored. Unlike the Azure SQL and MySQL variants, the column name is in
        /// double quotes and the keywords are in upper case. Every row still gets a null
        /// data_length value.
        /// </summary>
        public string GetQueryForDataLength(string tableAlias) => "NULL AS \"data_length\"";
    }
}
