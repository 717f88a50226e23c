/*
 * Describes a database source that defaults to port 443 and has object counting and profiling
 * switched on but data quality off. Flags and strings are constants and collections are built
 * fresh on each read. The only member that produces SQL text is GetFilterRuleConcatenation, which
 * builds a schema-qualified name expression for filter rules.
 */
using System;
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class SapHanaSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort => "443";

        public string FriendlyDisplayName => "SAP HANA";

        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.SapHana;

        public string TypeValue => "SAP_HANA";
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;

        /// <summary>
        /// A new list is built on every read, so callers may change the result freely; the type is
        /// offered under the Databases folder only.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder> { SharedImportFolderEnum.ImportFolder.Databases };
        public string DocumentationLink => "https://brivitro.com/docs/sap-hana-native?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => true;
        public bool HasEnabledProfiling => true;

        public bool SupportsDataQuality => false;
        public SqlLanguage? SqlDialect => null;

        /// <summary>
        /// Five filterable kinds, including graph nodes and edges; a fresh array is returned on
        /// each call.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            return new List<FilterObjectTypeEnum.FilterObjectType>
            {
                FilterObjectTypeEnum.FilterObjectType.Table,
                FilterObjectTypeEnum.FilterObjectType.View,
                FilterObjectTypeEnum.FilterObjectType.Procedure,
                FilterObjectTypeEnum.FilterObjectType.Function,
                FilterObjectTypeEnum.FilterObjectType.GraphNodeEdge
            }.ToArray();
        }

        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            return new FilterObjectTypeEnum.FilterObjectType[] { };
        }

        /// <summary>
        /// Empty, so none of the filterable kinds above is excluded from object counts.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
        {
            return new FilterObjectTypeEnum.FilterObjectType[] { };
        }
        
        /// <summary>
        /// Joins two column expressions with the SQL || string operator and a literal dot: for
        /// example "s.SCHEMA_NAME" and "o.OBJECT_NAME" give "s.SCHEMA_NAME || '.' ||
        /// o.OBJECT_NAME". The arguments are pasted in as given, so they must already be valid SQL
        /// expressions.
        /// </summary>
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            return schemaFieldName + " || '.' || " + nameFieldName;
        }
        
        public string GetQueryForDataLength(string tableAlias)
        {
            throw new NotImplementedException();
        }
    }
}
