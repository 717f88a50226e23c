/*
 * Describes Amazon Redshift to shared code. Unlike the reporting types, it supplies SQL fragments:
 * a schema-and-name concatenation expression and a data-length column selection, both for the
 * PgSql dialect it reports. Profiling is enabled, and tables, views, procedures and functions can
 * be filtered.
 */
using System;
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    class RedshiftSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort => "5439";
        public string FriendlyDisplayName => "Amazon Redshift";
        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.Redshift;
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
        public string TypeValue => "REDSHIFT";

        public List<SharedImportFolderEnum.ImportFolder> ImportFolders
        {
            // Each read builds a new list that places the source under both the Databases and AWS
            // folders.
            get => new() { SharedImportFolderEnum.ImportFolder.Databases, SharedImportFolderEnum.ImportFolder.AWS };
        }
        public string DocumentationLink => "https://brivitro.com/docs/amazon-redshift?utm_source=App&utm_medium=App";
        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => true;
        public bool SupportsDataQuality => false;
        public SqlLanguage? SqlDialect => SqlLanguage.PgSql;

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            return new[]
            {
                FilterObjectTypeEnum.FilterObjectType.View,
                FilterObjectTypeEnum.FilterObjectType.Procedure,
                FilterObjectTypeEnum.FilterObjectType.Function,
                FilterObjectTypeEnum.FilterObjectType.Table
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
            // Splices both arguments into the text exactly as given, with no quoting. For
            // schemaFieldName "t.schema" and nameFieldName "t.name" the result is t.schema + '.' +
            // t.name, which joins the two with a dot.
            return $"{schemaFieldName} + '.' + {nameFieldName}";
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            // The tableAlias argument is not used, and the text always names alias c. The
            // enclosing query must therefore expose its column metadata under c for
            // character_maximum_length to resolve.
            return $"c.character_maximum_length as data_length";
        }
    }
}
