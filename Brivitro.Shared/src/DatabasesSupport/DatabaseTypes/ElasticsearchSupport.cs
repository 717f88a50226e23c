/*
 * Supplies descriptor values for the ELASTICSEARCH connector type, with a default port of 9200 and
 * the Databases import folder. Search indexes are the only filterable object type, no SQL dialect
 * is set, and all capability flags here are false. Schema-and-name concatenation throws
 * NotSupportedException, and import-command creation keeps the DatabaseSupportSharedBase value.
 */
using System;
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class ElasticsearchSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort
            => "9200";

        public string FriendlyDisplayName
            => "Elasticsearch";

        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType
            => SharedDatabaseTypeEnum.DatabaseType.Elasticsearch;

        public string TypeValue
            => "ELASTICSEARCH";
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass
            => SharedDatabaseClassEnum.DatabaseClass.Database;
        /// <summary>
        /// The explicit getter builds a fresh list on each read, so callers cannot affect each
        /// other's copy.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders { get => new List<SharedImportFolderEnum.ImportFolder>
        {
           SharedImportFolderEnum.ImportFolder.Databases
        }; }

        public string DocumentationLink => "https://brivitro.com/docs/elasticsearch?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;

        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;

        public SqlLanguage? SqlDialect => null;

        /// <summary>
        /// SearchIndex is the sole filter type, returned in a new array per call, while the
        /// server-level and not-counted lists stay empty.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            return new FilterObjectTypeEnum.FilterObjectType[] {
                FilterObjectTypeEnum.FilterObjectType.SearchIndex,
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

        /// <summary>
        /// Any call throws NotSupportedException, so this connector never contributes a
        /// schema-and-name expression to a filter rule.
        /// </summary>
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new NotSupportedException();
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new NotImplementedException();
        }
    }
}
