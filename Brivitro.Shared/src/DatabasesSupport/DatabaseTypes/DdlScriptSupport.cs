/*
 * Supplies descriptor values for the DDL_SCRIPT connector type, which has no default port and no
 * SQL dialect and is filed under the Generic import folder. It is public, unlike most sibling
 * support classes, and none of its members are virtual. It offers tables, views, procedures and
 * functions for filtering. It disables import-command creation and returns an empty filter-rule
 * expression instead of building one.
 */
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    public class DdlScriptSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort
             => "";

        public string FriendlyDisplayName
            => "DDL Script";

        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType
            => SharedDatabaseTypeEnum.DatabaseType.DdlScript;

        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass
            => SharedDatabaseClassEnum.DatabaseClass.Database;

        public string TypeValue
            => "DDL_SCRIPT";
        /// <summary>
        /// Unlike the expression-bodied lists elsewhere, this auto-property is initialized once per
        /// instance. Every read returns the same list object, so any change a caller makes persists
        /// for later readers of that instance.
        /// </summary>
        public List<Enums.SharedImportFolderEnum.ImportFolder> ImportFolders { get; } = new List<Enums.SharedImportFolderEnum.ImportFolder>
        {
           Enums.SharedImportFolderEnum.ImportFolder.Generic
        };

        public string DocumentationLink
            => "https://brivitro.com/docs/ddl-connector?utm_source=App&utm_medium=App";

        public bool HasParentObjects
            => false;

        public bool CanShowObjectCounter
            => false;

        public bool HasEnabledProfiling
            => false;

        public bool SupportsDataQuality
            => false;

        public SqlLanguage? SqlDialect
            => null;

        public override bool CanCreateImportCommand => false;

        public Enums.FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            return new Enums.FilterObjectTypeEnum.FilterObjectType[] {
                Enums.FilterObjectTypeEnum.FilterObjectType.Table,
                Enums.FilterObjectTypeEnum.FilterObjectType.View,
                Enums.FilterObjectTypeEnum.FilterObjectType.Procedure,
                Enums.FilterObjectTypeEnum.FilterObjectType.Function
            };
        }

        public Enums.FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            return System.Array.Empty<Enums.FilterObjectTypeEnum.FilterObjectType>();
        }

        public Enums.FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
        {
            return System.Array.Empty<Enums.FilterObjectTypeEnum.FilterObjectType>();
        }

        /// <summary>
        /// Ignores both field names and returns an empty string rather than throwing, so a caller
        /// composing a filter from it receives no concatenation text.
        /// </summary>
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            return string.Empty;
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new System.NotImplementedException();
        }
    }
}
