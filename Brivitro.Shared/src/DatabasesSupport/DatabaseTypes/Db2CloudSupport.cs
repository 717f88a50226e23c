/*
 * Supplies fixed traits for a data-source type with default port 50000 and the SqlLanguage.DB2
 * dialect, listed under the Databases import folder and filterable on tables, views, procedures
 * and functions. It derives from DatabaseSupportSharedBase, not from Db2Support, so answers in
 * Db2Support do not reach it. Its filter key is built with the || operator, while the data-length
 * builder throws.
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
    class Db2CloudSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        #region IDatabaseSupportShared

        public string DefaultConnectionPort => "50000";

        public virtual string FriendlyDisplayName => "IBM Db2 Cloud"; // don't change - listed in DT-7566

        public virtual DatabaseType SupportedDatabaseType => DatabaseType.Db2Cloud;

        public virtual string TypeValue => "DB2_CLOUD";

        public DatabaseClass SupportedDatabaseClass => DatabaseClass.Database;

        public new System.Collections.Generic.List<ImportFolder> ImportFolders
        {
            get
            {
                return new[] {
                    ImportFolder.Databases
                }.ToList();
            }
        }

        public string DocumentationLink => $"https://vendor.example/docs/ibm-db2-on-cloud?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;
        public bool SupportsDataQuality => false;
        public SqlLanguage? SqlDialect => SqlLanguage.DB2;

        public FilterObjectType[] GetFilterObjectTypes()
            => new[] { FilterObjectType.Table, FilterObjectType.View, FilterObjectType.Procedure, FilterObjectType.Function };

        public FilterObjectType[] GetServerLevelFilterObjectTypes()
            => Array.Empty<FilterObjectType>();

        public FilterObjectType[] GetFilterTypesNotSupportedForCount()
            => Array.Empty<FilterObjectType>();

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            // Uses the SQL || string operator; for schema field t.TABSCHEMA and name field
            // t.TABNAME the result is t.TABSCHEMA || '.' || t.TABNAME. The spaces around each ||
            // come from the literal, and both arguments are inserted as given.
            return schemaFieldName + " || '.' || " + nameFieldName;
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
