/*
 * Supplies fixed traits for the type reported as DatabaseType.Databricks: a default port of 443,
 * the Databases, Applications and Catalogs import folders, and filtering on tables, views and ETL
 * programs. All four capability flags are false, no SQL dialect is reported and both SQL-fragment
 * builders throw. It is the one public class among these descriptors, and none of its members are
 * virtual, so a subclass cannot replace its identity by override.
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
    public class DatabricksSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        #region IDatabaseSupportShared 

        public string DefaultConnectionPort => "443"; // don't change - listed in DT-7566

        public string FriendlyDisplayName => "Databricks"; // don't change - listed in DT-7566

        public DatabaseType SupportedDatabaseType => DatabaseType.Databricks;

        public DatabaseClass SupportedDatabaseClass => DatabaseClass.Database;

        public string TypeValue => "DATABRICKS"; // don't change - listed in DT-7566

        /// <summary>
        /// A new list is built on each get, so changes a caller makes to it never carry over to the
        /// next read. The new modifier hides rather than overrides any base member of that name.
        /// </summary>
        public new System.Collections.Generic.List<ImportFolder> ImportFolders
        {
            get
            {
                return new[] {
                    ImportFolder.Databases,
                    ImportFolder.Applications,
                    ImportFolder.Catalogs
                }.ToList();
            }
        }
        
        public string DocumentationLink => $"https://vendor.example/docs/databricks-unity-catalog?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;
        public bool SupportsDataQuality => false;
        public SqlLanguage? SqlDialect => null;

        public FilterObjectType[] GetFilterObjectTypes()
            => new[] { FilterObjectType.Table, FilterObjectType.View, FilterObjectType.ETLProgram };

        public FilterObjectType[] GetServerLevelFilterObjectTypes()
            => Array.Empty<FilterObjectType>();

        public FilterObjectType[] GetFilterTypesNotSupportedForCount()
            => Array.Empty<FilterObjectType>();

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new NotImplementedException();
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
