/*
 * Reports the fixed traits of a second data-source type and matches CosmosDbSupport member for
 * member except for the display name, the enum value and the type code. Filtering covers tables,
 * procedures and functions, with no server-level types. Every capability flag is false and no SQL
 * dialect is given. Both SQL-fragment builders throw, so callers must not ask this type for filter
 * concatenations or data-length columns.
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
    class CosmosDbTableSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        #region IDatabaseSupportShared

        public string DefaultConnectionPort => "";

        /// <summary>
        /// Virtual along with SupportedDatabaseType and TypeValue, so a subclass can change the
        /// identity while keeping the rest of these answers.
        /// </summary>
        public virtual string FriendlyDisplayName => "Azure Cosmos DB - Table API"; // don't change - listed in DT-7566

        public virtual DatabaseType SupportedDatabaseType => DatabaseType.CosmosDbTable;

        public DatabaseClass SupportedDatabaseClass => DatabaseClass.Database;

        public virtual string TypeValue => "COSMOS_DB_TABLE";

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

        /// <summary>
        /// NotSupportedException signals that this type offers no SQL expression joining the schema
        /// and name fields.
        /// </summary>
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
