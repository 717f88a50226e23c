/*
 * Describes a metastore source stored in PostgreSQL to the shared database-support layer through
 * constant properties and filter methods. Filters may target tables, views and functions only. No
 * SQL dialect is given. Of the two SQL fragment builders, one always throws and the other returns
 * a fixed null column, so query builders cannot use this variant to join schema and name in SQL.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class HiveMetastorePostgreSQLSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        #region Variables

        public string DefaultConnectionPort { get => ""; }

        public virtual string FriendlyDisplayName => "Hive Metastore - PostgreSQL";

        public virtual SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.HiveMetastorePostgreSQL;
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
        public virtual string TypeValue => "HIVE_METASTORE_POSTGRESQL";
        /// <summary>
        /// A fresh list on each read, so changes made by a caller are not kept.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new() { SharedImportFolderEnum.ImportFolder.Databases };

        public string DocumentationLink => "https://brivitro.com/docs/apache-hive-metastore?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;

        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;

        /// <summary>
        /// default of a nullable enum is null, so no dialect is reported.
        /// </summary>
        public Parsers.Domain.SqlLanguage? SqlDialect => default; //not needed as we import directly

        #endregion

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() =>
                   new[] { FilterObjectTypeEnum.FilterObjectType.Table, FilterObjectTypeEnum.FilterObjectType.View,
                    FilterObjectTypeEnum.FilterObjectType.Function };

        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes() =>
            Array.Empty<FilterObjectTypeEnum.FilterObjectType>();

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount() =>
            Array.Empty<FilterObjectTypeEnum.FilterObjectType>();

        /// <summary>
        /// Always throws NotSupportedException, so callers must not ask this type for a
        /// schema-and-name expression.
        /// </summary>
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName) =>
            throw new NotSupportedException();

        /// <summary>
        /// Ignores tableAlias and always yields a null column; the double-quoted alias keeps the
        /// lowercase name data_length in PostgreSQL.
        /// </summary>
        public string GetQueryForDataLength(string tableAlias) => $"NULL AS \"data_length\"";
    }
}
