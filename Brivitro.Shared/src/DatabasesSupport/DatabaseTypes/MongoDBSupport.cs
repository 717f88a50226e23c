/*
 * Describes a document-database source with default port 27017, offered through the Databases
 * import folder only. Every capability flag is false and there is no SQL dialect. Filtering covers
 * only the Table object type, with no server-level types and none excluded from counting. The
 * display name, database type, type value and documentation link are virtual, so a subclass can
 * replace them while keeping the rest.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class MongoDBSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        #region IDatabaseSupport

        /// <summary>
        /// The port is a string, like the ports of the other types, and is not virtual, so any
        /// subclass keeps it.
        /// </summary>
        public string DefaultConnectionPort => "27017";

        public virtual string FriendlyDisplayName => "MongoDB";

        public virtual SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType
            => SharedDatabaseTypeEnum.DatabaseType.MongoDB;

        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;

        public virtual string TypeValue => "MONGODB";

        /// <summary>
        /// A new one-item list is created on each read, so a caller's edits do not carry over.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder>()
                {
                    SharedImportFolderEnum.ImportFolder.Databases,
                };

        public virtual string DocumentationLink
            => "https://vendor.example/docs/mongodb?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;

        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;
        public Parsers.Domain.SqlLanguage? SqlDialect => null;

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
            => new FilterObjectTypeEnum.FilterObjectType[] { FilterObjectTypeEnum.FilterObjectType.Table };

        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
            => Array.Empty<FilterObjectTypeEnum.FilterObjectType>();

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
            => Array.Empty<FilterObjectTypeEnum.FilterObjectType>();

        /// <summary>
        /// Always throws NotSupportedException, because no schema-and-name expression exists for
        /// this type.
        /// </summary>
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new NotSupportedException();
        }

        public string GetQueryForDataLength(string tableAlias)
            => throw new NotImplementedException();

        #endregion
    }
}
