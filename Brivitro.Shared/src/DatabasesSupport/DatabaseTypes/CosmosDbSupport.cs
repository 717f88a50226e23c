/*
 * Describes one data-source type to the shared support layer by returning fixed values: a display
 * name, an enum type and a type code, the import folders it is listed under, the object kinds it
 * can filter on, and flags that switch off parent objects, object counting, profiling and data
 * quality. No SQL dialect is reported. Both SQL-fragment builders throw instead of returning text,
 * so callers have to avoid them for this type.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Linq;
using Parsers.Domain;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedDatabaseClassEnum;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;
using static Brivitro.Shared.Enums.SharedImportFolderEnum;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    class CosmosDbSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        #region IDatabaseSupportShared

        public string DefaultConnectionPort => "";

        /// <summary>
        /// Virtual together with SupportedDatabaseType and TypeValue, so a subclass can reuse every
        /// other answer here while reporting a different identity.
        /// </summary>
        public virtual string FriendlyDisplayName => "Azure Cosmos DB"; // don't change - listed in DT-7566

        public virtual DatabaseType SupportedDatabaseType => DatabaseType.CosmosDB;

        public DatabaseClass SupportedDatabaseClass => DatabaseClass.Database;

        public virtual string TypeValue => "COSMOS_DB";

        /// <summary>
        /// A new list is built on each read, so a caller that adds or removes folders does not
        /// change what the next caller receives.
        /// </summary>
        public new System.Collections.Generic.List<ImportFolder> ImportFolders
        {
            get
            {
                return new[] {
                    ImportFolder.Databases,
                    ImportFolder.Azure
                }.ToList();
            }
        }

        public string DocumentationLink => $"https://vendor.example/docs/azure-cosmos-db?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;
        public bool SupportsDataQuality => false;
        public SqlLanguage? SqlDialect => null;

        public FilterObjectType[] GetFilterObjectTypes()
            => new[] { FilterObjectType.Table, FilterObjectType.Procedure, FilterObjectType.Function };

        public FilterObjectType[] GetServerLevelFilterObjectTypes()
            => Array.Empty<FilterObjectType>();

        public FilterObjectType[] GetFilterTypesNotSupportedForCount()
            => Array.Empty<FilterObjectType>();

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new NotSupportedException();
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
