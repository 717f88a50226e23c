/*
 * Describes a metastore database source that matches HiveMetastoreAzureSQLSupport in every answer
 * except its display name, type enum and type code. It is filed under Databases and offers table,
 * view and function filters, with no counter, profiling or data quality. The three identity
 * members are virtual for subclasses to change. Data length comes back as a constant null column,
 * and filter-rule concatenation throws NotSupportedException.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    class HiveMetastoreMySQLSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        /// <summary>
        /// An empty string, so callers get no default port.
        /// </summary>
        public string DefaultConnectionPort => "";
        public virtual string FriendlyDisplayName => "Hive Metastore - MySQL";
        public virtual SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreMySQL;
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
        public virtual string TypeValue => "HIVE_METASTORE_MYSQL";
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder>() { SharedImportFolderEnum.ImportFolder.Databases };
        public string DocumentationLink => "https://product.example/docs/apache-hive-metastore?utm_source=App&utm_medium=App";
        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;
        public bool SupportsDataQuality => false;
        public SqlLanguage? SqlDialect => null;

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new FilterObjectTypeEnum.FilterObjectType[]
        {
            FilterObjectTypeEnum.FilterObjectType.Table,
            FilterObjectTypeEnum.FilterObjectType.View,
            FilterObjectTypeEnum.FilterObjectType.Function
        };
        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes() => Array.Empty<FilterObjectTypeEnum.FilterObjectType>();
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount() => Array.Empty<FilterObjectTypeEnum.FilterObjectType>();
        /// <summary>
        /// Throws on every call, so a filter rule for this type cannot join a schema and a name in
        /// SQL.
        /// </summary>
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName) => throw new NotSupportedException();
        /// <summary>
        /// tableAlias is ignored. The text is identical to the Azure SQL variant, with single
        /// quotes around data_length, and it yields null for every row.
        /// </summary>
        public string GetQueryForDataLength(string tableAlias) => "null as 'data_length'";
    }
}
