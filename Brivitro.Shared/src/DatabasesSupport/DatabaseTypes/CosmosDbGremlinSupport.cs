/*
 * Describes Azure Cosmos DB reached through its Gremlin API: no default port, the Databases and
 * Azure import folders, and tables, procedures and functions as filterable kinds. The display
 * name, database type and type code are virtual, so a subclass can present another source while
 * reusing the folders, filter kinds and flags defined here. Nothing keeps state, and every array
 * or list is rebuilt per call. The filter-expression method throws NotSupportedException as the
 * base does, while the data-length method throws NotImplementedException.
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
    class CosmosDbGremlinSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort => "";

        /// <summary>
        /// A subclass that overrides only one of these three virtual members keeps the Gremlin
        /// values for the other two.
        /// </summary>
        public virtual string FriendlyDisplayName => "Azure Cosmos DB - Gremlin API";

        public virtual DatabaseType SupportedDatabaseType => DatabaseType.CosmosDbGremlin;

        public DatabaseClass SupportedDatabaseClass => DatabaseClass.Database;

        public virtual string TypeValue => "COSMOS_DB_GREMLIN";

        public List<ImportFolder> ImportFolders => new List<ImportFolder>() { ImportFolder.Databases, ImportFolder.Azure };

        public string DocumentationLink => "https://brivitro.com/docs/azure-cosmos-db?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;

        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;

        public SqlLanguage? SqlDialect => null;

        public FilterObjectType[] GetFilterObjectTypes()
        {
            return new[]
            {
                FilterObjectType.Table,
                FilterObjectType.Procedure,
                FilterObjectType.Function,
            };
        }

        public FilterObjectType[] GetServerLevelFilterObjectTypes() => new FilterObjectType[] { };


        public FilterObjectType[] GetFilterTypesNotSupportedForCount() => new FilterObjectType[] { };

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            // Matches the base's NotSupportedException, so a handler written for the base also
            // catches this one.
            throw new System.NotSupportedException();
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new System.NotImplementedException();
        }
    }
}
