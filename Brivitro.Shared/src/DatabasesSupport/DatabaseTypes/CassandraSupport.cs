/*
 * Describes an Apache Cassandra source as fixed metadata: port 9042 as the default, a display
 * name, a type code and the Databases import folder. Tables, views and functions are its
 * filterable object kinds. No member keeps state, and lists and arrays are built anew on each
 * call. Profiling, data quality and object counting are reported off, and no SQL dialect is given.
 * Both SQL-text methods throw NotImplementedException, so callers must not ask this source for a
 * filter expression or a data length query.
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
    /// <summary>
    /// No access modifier, so the class is internal to its assembly.
    /// </summary>
    class CassandraSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        /// <summary>
        /// Held as a string; other sources in this folder return an empty string when they have no
        /// default.
        /// </summary>
        public string DefaultConnectionPort => "9042";

        public string FriendlyDisplayName => "Cassandra";

        public DatabaseType SupportedDatabaseType => DatabaseType.Cassandra;

        public DatabaseClass SupportedDatabaseClass => DatabaseClass.Database;

        public string TypeValue => "CASSANDRA";

        public List<ImportFolder> ImportFolders => new List<ImportFolder>() { ImportFolder.Databases };

        public string DocumentationLink => "https://brivitro.com/docs/apache-cassandra?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;

        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;

        public SqlLanguage? SqlDialect => null;

        /// <summary>
        /// Hides rather than overrides the base method, so a caller holding a
        /// DatabaseSupportSharedBase reference sees the base's empty array instead.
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
