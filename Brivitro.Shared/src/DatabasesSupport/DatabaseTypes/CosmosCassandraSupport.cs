/*
 * Describes Azure Cosmos DB reached through its Cassandra API: default port 10350, a display name
 * and type code, and both the Databases and Azure import folders. Its filterable kinds match the
 * plain Cassandra source (tables, views and functions). It has its own DatabaseType value and type
 * code, and those are what tell the two apart. No member keeps state, profiling and data quality
 * are off, and there is no SQL dialect. Asking it for a filter expression or a data length query
 * throws NotImplementedException.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using System;
using System.Collections.Generic;
using static Brivitro.Shared.Enums.SharedDatabaseClassEnum;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;
using static Brivitro.Shared.Enums.SharedImportFolderEnum;
using DatabaseType = Brivitro.Shared.Enums.SharedDatabaseTypeEnum.DatabaseType;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    class CosmosCassandraSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort => "10350";

        public string FriendlyDisplayName => "Azure Cosmos DB - Cassandra API";

        public DatabaseType SupportedDatabaseType => DatabaseType.CosmosDbCassandra;

        public DatabaseClass SupportedDatabaseClass => DatabaseClass.Database;

        public string TypeValue => "COSMOS_DB_CASSANDRA";

        /// <summary>
        /// Returns both folders in a list built fresh on each read, so changes to the returned list
        /// do not carry over.
        /// </summary>
        public List<ImportFolder> ImportFolders => new List<ImportFolder>() { ImportFolder.Databases, ImportFolder.Azure };

        public string DocumentationLink => "https://brivitro.com/docs/azure-cosmos-db?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;

        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;

        public SqlLanguage? SqlDialect => null;

        /// <summary>
        /// Hides the base method: callers holding a DatabaseSupportSharedBase get an empty array,
        /// not these three kinds.
        /// </summary>
        public FilterObjectType[] GetFilterObjectTypes()
        {
            return new[]
            {
                FilterObjectType.Table,
                FilterObjectType.View,
                FilterObjectType.Function,
            };
        }

        public FilterObjectType[] GetServerLevelFilterObjectTypes() => new FilterObjectType[] { };

        public FilterObjectType[] GetFilterTypesNotSupportedForCount() => new FilterObjectType[] { };

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new System.NotImplementedException();
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new NotImplementedException();
        }
    }
}
