/*
 * Describes a metastore database source filed under the Databases folder. It offers table, view
 * and function filters, with no counter, profiling or data quality. FriendlyDisplayName,
 * SupportedDatabaseType and TypeValue are virtual, so a subclass can keep every other answer and
 * change only its identity. GetQueryForDataLength returns a constant null column named data_length
 * instead of a size. GetFilterRuleConcatenation throws NotSupportedException.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    class HiveMetastoreAzureSQLSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        /// <summary>
        /// An empty literal, the same value that string.Empty gives in other types, so there is no
        /// default port.
        /// </summary>
        public string DefaultConnectionPort => "";
        public virtual string FriendlyDisplayName => "Hive Metastore - Azure SQL";
        public virtual SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreAzureSQL;
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
        public virtual string TypeValue => "HIVE_METASTORE_AZURE_SQL";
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
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName) => throw new NotSupportedException();
        /// <summary>
        /// tableAlias is ignored. The fragment always yields a null column, so the query still has
        /// a data_length column but no sizes. The column name is in single quotes, as in
        /// HiveMetastoreMySQLSupport.
        /// </summary>
        public string GetQueryForDataLength(string tableAlias) => "null as 'data_length'";
    }
}
