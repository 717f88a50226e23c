/*
 * Describes Vertica as a database-class source under the Databases import folder, with default
 * port 5433 and profiling enabled. Tables, views, procedures and functions are its filterable
 * objects. It builds the schema-dot-name filter expression but throws NotSupportedException for
 * the data length query, and it declares no SQL dialect.
 */
using System;
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class VerticaSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort => "5433";
        public string FriendlyDisplayName => "Vertica";
        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.Vertica;
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
        public string TypeValue => "VERTICA";
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new() { SharedImportFolderEnum.ImportFolder.Databases };
        public string DocumentationLink => "https://catalog-docs.example/docs/vertica?utm_source=App&utm_medium=App";
        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => false;
        /// <summary>
        /// Here profiling is on while SupportsDataQuality stays false, so the two flags are
        /// independent.
        /// </summary>
        public bool HasEnabledProfiling => true;
        public bool SupportsDataQuality => false;
        public Parsers.Domain.SqlLanguage? SqlDialect => null;

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            return new FilterObjectTypeEnum.FilterObjectType[] { FilterObjectTypeEnum.FilterObjectType.Table, FilterObjectTypeEnum.FilterObjectType.View, FilterObjectTypeEnum.FilterObjectType.Procedure, FilterObjectTypeEnum.FilterObjectType.Function };
        }
        /// <summary>
        /// Returns an empty array rather than null, so callers can iterate without a check. The
        /// next method also returns an empty array, so no filter type is excluded from counting.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            return [];
        }

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
        {
            return [];
        }

        /// <summary>
        /// This is the same expression as in TableauSupport. For example, t.sch and t.nm give t.sch
        /// || '.' || t.nm.
        /// </summary>
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            return schemaFieldName + " || '.' || " + nameFieldName;
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new NotSupportedException();
        }
    }
}
