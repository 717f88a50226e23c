/*
 * Supplies fixed traits for a data-source type listed under the Databases and Catalogs import
 * folders. It filters on tables, views and functions, has no server-level filter types, sets every
 * capability flag to false and reports no SQL dialect. Unlike the Cosmos descriptors, its
 * data-length builder returns a usable column expression, while filter-rule concatenation still
 * throws NotSupportedException.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Linq;
using Parsers.Domain;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedDatabaseClassEnum;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;
using static Brivitro.Shared.Enums.SharedImportFolderEnum;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    class DatabricksMetastoreSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        #region IDatabaseSupportShared

        public string DefaultConnectionPort => "";

        public virtual string FriendlyDisplayName => "Databricks (with external Hive Metastore)"; // don't change - listed in DT-7566

        public virtual DatabaseType SupportedDatabaseType => DatabaseType.DatabricksMetastore;

        public DatabaseClass SupportedDatabaseClass => DatabaseClass.Database;

        public virtual string TypeValue => "DATABRICKS_METASTORE";

        public new System.Collections.Generic.List<ImportFolder> ImportFolders
        {
            get
            {
                return new[] {
                    ImportFolder.Databases,
                    ImportFolder.Catalogs
                }.ToList();
            }
        }

        public string DocumentationLink => $"https://vendor.example/docs/databricks-hive-metastore?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;
        public bool SupportsDataQuality => false;
        public SqlLanguage? SqlDialect => null;

        /// <summary>
        /// Views take the place of the procedures listed by the Cosmos descriptors; functions and
        /// tables are shared with them.
        /// </summary>
        public FilterObjectType[] GetFilterObjectTypes()
            => new[] { FilterObjectType.Table, FilterObjectType.View, FilterObjectType.Function };

        public FilterObjectType[] GetServerLevelFilterObjectTypes()
            => Array.Empty<FilterObjectType>();

        public FilterObjectType[] GetFilterTypesNotSupportedForCount()
            => Array.Empty<FilterObjectType>();

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Ignores tableAlias and returns a select-list fragment that yields a null column named
        /// data_length. For alias t the text is still null as 'data_length', so a query expecting
        /// that column keeps its shape while no size is computed.
        /// </summary>
        public string GetQueryForDataLength(string tableAlias)
        {
            return "null as 'data_length'";
        }

        #endregion
    }
}
