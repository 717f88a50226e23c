/*
 * Describes the Impala-with-metastore source to the shared layer through IDatabaseSupportShared,
 * on top of DatabaseSupportSharedBase. The display name, type enum and type code are virtual, so a
 * subclass can rename the source and reuse the rest. The rest covers the databases folder, the off
 * flags, filters on tables, views and functions, and a data-length query that gives a null column.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class ApacheImpalaMetastoreSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort => "";

        /// <summary>
        /// Virtual together with SupportedDatabaseType and TypeValue; overriding only some of them
        /// leaves name, enum and code out of step.
        /// </summary>
        public virtual string FriendlyDisplayName => "Apache Impala (with Hive Metastore)";

        public virtual SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.ApacheImpalaMetastore;

        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;

        public virtual string TypeValue => "IMPALA_METASTORE";

        /// <summary>
        /// Filed only under the databases folder; each read returns a new list.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder>() { SharedImportFolderEnum.ImportFolder.Databases };

        public string DocumentationLink => "https://docs.vendor.example/docs/apache-impala-hive-metastore?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;

        public Parsers.Domain.SqlLanguage? SqlDialect => null;

        /// <summary>
        /// A new array per call with tables, views and functions as filter targets.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new FilterObjectTypeEnum.FilterObjectType[]
        {
            FilterObjectTypeEnum.FilterObjectType.Table,
            FilterObjectTypeEnum.FilterObjectType.View,
            FilterObjectTypeEnum.FilterObjectType.Function
        };
        /// <summary>
        /// Both arrays are empty: nothing is filtered at server level and no kind is left out of
        /// counts.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes() => new FilterObjectTypeEnum.FilterObjectType[0];
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount() => new FilterObjectTypeEnum.FilterObjectType[0];

        /// <summary>
        /// Throws NotSupportedException rather than returning a concatenation expression.
        /// </summary>
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A constant fragment that yields a null data_length column whatever tableAlias is passed,
        /// since no column of that table is read.
        /// </summary>
        public string GetQueryForDataLength(string tableAlias)
        {
            return "null as 'data_length'";
        }
    }
}
