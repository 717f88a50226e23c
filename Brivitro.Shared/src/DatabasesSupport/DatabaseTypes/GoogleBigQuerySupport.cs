/*
 * Describes a database source filed under the Databases import folder. It offers table, view,
 * procedure and function filters and has profiling turned on. It builds schema-qualified name
 * expressions with the || operator. It throws NotSupportedException for data-length queries and
 * also for its default port. SupportedDatabaseType is implemented explicitly, so it can be read
 * only through an IDatabaseSupportShared reference.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    class GoogleBigQuerySupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        /// <summary>
        /// Reading this property throws, unlike the empty-string ports of other types here. Code
        /// that reads ports across all types must catch this exception or skip this type.
        /// </summary>
        public string DefaultConnectionPort => throw new NotSupportedException();
        public string FriendlyDisplayName => "Google BigQuery";
        public string TypeValue => "GOOGLE_BIGQUERY";
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
        /// <summary>
        /// This is an explicit interface implementation. Reading it through a
        /// GoogleBigQuerySupport-typed variable does not compile, so cast to IDatabaseSupportShared
        /// first.
        /// </summary>
        SharedDatabaseTypeEnum.DatabaseType IDatabaseSupportShared.SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.GoogleBigQuery;
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder>() { SharedImportFolderEnum.ImportFolder.Databases };
        public string DocumentationLink => "https://product.example/docs/google-bigquery?utm_source=App&utm_medium=App";
        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => true;
        public bool SupportsDataQuality => false;
        public SqlLanguage? SqlDialect => null;
        /// <summary>
        /// Overrides the shared base to turn on import using custom fields.
        /// </summary>
        public override bool HasImportUsingCustomFields => true;
        
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new FilterObjectTypeEnum.FilterObjectType[]
        {
            FilterObjectTypeEnum.FilterObjectType.Table,
            FilterObjectTypeEnum.FilterObjectType.View,
            FilterObjectTypeEnum.FilterObjectType.Procedure,
            FilterObjectTypeEnum.FilterObjectType.Function
        };

        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes() => Array.Empty<FilterObjectTypeEnum.FilterObjectType>();
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount() => Array.Empty<FilterObjectTypeEnum.FilterObjectType>();
        /// <summary>
        /// Example: with "s.name" and "t.name" as arguments, the result is s.name || '.' || t.name,
        /// which joins the two values with a dot. Both arguments are inserted unquoted as SQL text.
        /// </summary>
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName) => $"{schemaFieldName} || '.' || {nameFieldName}";
        public string GetQueryForDataLength(string tableAlias) => throw new NotSupportedException();
    }
}
