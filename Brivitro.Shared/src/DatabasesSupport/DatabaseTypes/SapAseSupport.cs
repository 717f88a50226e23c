/*
 * Describes SAP ASE to shared code: names, a default port string, the Databases import folder,
 * profiling turned on, four filterable object types and a schema-and-name concatenation
 * expression. It reports no SQL dialect even though it builds SQL text for filter rules.
 */
using System;
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    class SapAseSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort => "5000";
        public string FriendlyDisplayName => "SAP ASE (Sybase)";
        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.SapAse;
        public string TypeValue => "SAP_ASE";
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders
        {
            get => new() { SharedImportFolderEnum.ImportFolder.Databases };
        }
        public string DocumentationLink => "https://brivitro.com/docs/sap-ase-sybase-native?utm_source=App&utm_medium=App";
        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => false;
        /// <summary>
        /// Profiling is on here, as for Redshift, while the reporting types in this group leave it
        /// off.
        /// </summary>
        public bool HasEnabledProfiling => true;
        public bool SupportsDataQuality => false;
        public SqlLanguage? SqlDialect => null;

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            // Returns Table, View, Procedure and Function, in that order. Redshift returns the
            // same four in a different order.
            return new[]
            {
                FilterObjectTypeEnum.FilterObjectType.Table,
                FilterObjectTypeEnum.FilterObjectType.View,
                FilterObjectTypeEnum.FilterObjectType.Procedure,
                FilterObjectTypeEnum.FilterObjectType.Function
            };
        }

        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            return Array.Empty<FilterObjectTypeEnum.FilterObjectType>();
        }

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
        {
            return Array.Empty<FilterObjectTypeEnum.FilterObjectType>();
        }

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            // Uses the || operator where Redshift uses +. For "o.owner" and "o.name" it yields
            // o.owner || '.' || o.name, with the arguments inserted unquoted.
            return $"{schemaFieldName} || '.' || {nameFieldName}";
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new NotImplementedException();
        }
    }
}
