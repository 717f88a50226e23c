/*
 * Describes the Apache Atlas catalog source through IDatabaseSupportShared, on top of
 * DatabaseSupportSharedBase. Its filterable object kinds are not listed here. Instead they are
 * copied from the shared FilterTypesStoredInTablesTable collection, so they follow whatever that
 * collection holds. It overrides the base to import through custom fields, and it rejects requests
 * for filter-rule concatenation.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class ApacheAtlasSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        /// <summary>
        /// The default port is kept as a string, in the same form as the other descriptors use.
        /// </summary>
        public string DefaultConnectionPort => "21000";

        public string FriendlyDisplayName => "Apache Atlas";

        public string TypeValue => "APACHE_ATLAS";

        public string DocumentationLink => "https://docs.vendor.example/docs/apache_atlas?utm_source=App&utm_medium=App";

        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.ApacheAtlas;

        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;

        /// <summary>
        /// Filed only under the catalogs folder; a new list is built on each read.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder>() { SharedImportFolderEnum.ImportFolder.Catalogs };

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;

        public Parsers.Domain.SqlLanguage? SqlDialect => null;

        /// <summary>
        /// Overrides the base so that imports for this type go through custom fields.
        /// </summary>
        public override bool HasImportUsingCustomFields => true;

        /// <summary>
        /// ToArray copies the shared collection into a new array on each call, so a caller that
        /// edits the result leaves the shared set untouched.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => FilterObjectTypeEnum.FilterTypesStoredInTablesTable.ToArray();

        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes() => new FilterObjectTypeEnum.FilterObjectType[0];

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount() => new FilterObjectTypeEnum.FilterObjectType[0];

        /// <summary>
        /// Throws NotSupportedException, so a caller asking this type to join schema and name for a
        /// filter rule gets an exception instead of an expression.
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
