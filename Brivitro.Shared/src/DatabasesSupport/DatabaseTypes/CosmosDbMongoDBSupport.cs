/*
 * Describes Azure Cosmos DB reached through its MongoDB API: default port 27017, a display name
 * and type code, and the Databases and Azure import folders. Tables are its only filterable object
 * kind. Every member returns a constant or a freshly built list or array, so the class holds no
 * state. Profiling, data quality, counting and parent objects are off, and there is no SQL
 * dialect. The filter-expression method throws NotSupportedException, and the data-length method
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
    class CosmosDbMongoDBSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort => "27017";

        public string FriendlyDisplayName => "Azure Cosmos DB - MongoDB API";

        public DatabaseType SupportedDatabaseType => DatabaseType.CosmosDbMongoDB;

        public DatabaseClass SupportedDatabaseClass => DatabaseClass.Database;

        public string TypeValue => "COSMOS_DB_MONGODB";

        public List<ImportFolder> ImportFolders => new List<ImportFolder>() { ImportFolder.Databases, ImportFolder.Azure };

        public string DocumentationLink => "https://brivitro.com/docs/azure-cosmos-db?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;

        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;

        public SqlLanguage? SqlDialect => null;

        /// <summary>
        /// A one-element array; this hides the base method, so a DatabaseSupportSharedBase
        /// reference yields an empty array instead.
        /// </summary>
        public FilterObjectType[] GetFilterObjectTypes()
        {
            return new[]
            {
                FilterObjectType.Table,
            };
        }

        public FilterObjectType[] GetServerLevelFilterObjectTypes() => new FilterObjectType[] { };

        public FilterObjectType[] GetFilterTypesNotSupportedForCount() => new FilterObjectType[] { };

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new System.NotSupportedException();
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            // Throws NotImplementedException, a different type from the base's
            // NotSupportedException.
            throw new System.NotImplementedException();
        }
    }
}
