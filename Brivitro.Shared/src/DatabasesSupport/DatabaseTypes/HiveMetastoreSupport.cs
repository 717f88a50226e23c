/*
 * Describes the general metastore source, with no backing database named, to the shared
 * database-support layer through constant properties and filter methods. It is the only metastore
 * variant whose import folders include catalogs as well as databases. Filters may target tables,
 * views and functions. No dialect is reported, the concatenation builder always throws, and the
 * data-length fragment is a constant null column, so callers cannot get real SQL fragments from
 * this type.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class HiveMetastoreSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        #region Variables

        public string DefaultConnectionPort { get => ""; }

        public virtual string FriendlyDisplayName => "Hive Metastore";

        public virtual SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.HiveMetastore;
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
        public virtual string TypeValue => "HIVE_METASTORE";
        /// <summary>
        /// Two folders, databases and catalogs, in a new list on every read, so changes made by a
        /// caller are not kept.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new() { SharedImportFolderEnum.ImportFolder.Databases, SharedImportFolderEnum.ImportFolder.Catalogs };

        public string DocumentationLink => "https://brivitro.com/docs/apache-hive-metastore?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;

        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;

        /// <summary>
        /// Null, because default of a nullable enum is null.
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
        /// Always throws NotSupportedException, so callers must not request a schema-name
        /// expression for this type.
        /// </summary>
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName) =>
            throw new NotSupportedException();

        /// <summary>
        /// Same text as the SQL Server variant; tableAlias is unused and the result is a null
        /// column named data_length.
        /// </summary>
        public string GetQueryForDataLength(string tableAlias) => $"null as 'data_length'";
    }
}
