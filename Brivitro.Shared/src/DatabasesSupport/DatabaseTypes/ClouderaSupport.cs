/*
 * Describes a Cloudera Data Catalog source: port 443 by default, a display name and type code, the
 * Catalogs import folder, and imports that use custom fields. Its filterable object kinds are not
 * listed here but taken from the FilterTypesStoredInTablesTable list on FilterObjectTypeEnum, so
 * changing that list changes this source too. Profiling, data quality, object counting and parent
 * objects are off, and there is no SQL dialect. The filter-expression method throws
 * NotSupportedException like the base, while the data-length method throws
 * NotImplementedException.
 */
using Brivitro.Shared.Enums;
using Parsers.Domain;
using System;
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using static Brivitro.Shared.Enums.SharedDatabaseClassEnum;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;
using static Brivitro.Shared.Enums.SharedImportFolderEnum;
using DatabaseType = Brivitro.Shared.Enums.SharedDatabaseTypeEnum.DatabaseType;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    class ClouderaSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort => "443";

        public string FriendlyDisplayName => "Cloudera Data Catalog";

        public string TypeValue => "CLOUDERA";

        public string DocumentationLink => "https://brivitro.com/docs/cloudera?utm_source=App&utm_medium=App";

        public DatabaseType SupportedDatabaseType => DatabaseType.Cloudera;

        public DatabaseClass SupportedDatabaseClass => DatabaseClass.Database;

        public List<ImportFolder> ImportFolders => new List<ImportFolder>() { ImportFolder.Catalogs };

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;

        public bool HasEnabledProfiling => false;

        /// <summary>
        /// Overrides the base default of false; because the base member is virtual, this value
        /// applies through either reference type.
        /// </summary>
        public override bool HasImportUsingCustomFields => true;

        public bool SupportsDataQuality => false;

        public SqlLanguage? SqlDialect => null;

        public FilterObjectType[] GetFilterObjectTypes()
        {
            // Hides the base method, so through a DatabaseSupportSharedBase reference the shared
            // list is not used and an empty array comes back.
            return FilterObjectTypeEnum.FilterTypesStoredInTablesTable.ToArray();
        }

        public FilterObjectType[] GetServerLevelFilterObjectTypes() => new FilterObjectType[] { };

        public FilterObjectType[] GetFilterTypesNotSupportedForCount() => new FilterObjectType[] { };

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new NotSupportedException();
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new System.NotImplementedException();
        }
    }
}
