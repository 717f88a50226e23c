/*
 * Describes the Amazon Keyspaces source type to the shared layer as fixed values: a default port,
 * display name, type code, import folders, documentation link, capability flags and the object
 * kinds a filter may target. Each member shown is an expression body, so the class holds no state
 * of its own. It is exposed through IDatabaseSupportShared, and DatabaseSupportSharedBase provides
 * whatever is not defined here.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class AmazonKeyspacesSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        /// <summary>
        /// The port is a string rather than an integer, so callers that need a number must parse
        /// it.
        /// </summary>
        public string DefaultConnectionPort => "9142";

        public string FriendlyDisplayName => "Amazon Keyspaces";

        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.AmazonKeyspaces;

        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;

        public string TypeValue => "AMAZON_KEYSPACES";

        /// <summary>
        /// A new list is built on each read, so a caller that adds or removes items changes only
        /// its own copy.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder>() {
            SharedImportFolderEnum.ImportFolder.Databases,
            SharedImportFolderEnum.ImportFolder.AWS
        };

        public string DocumentationLink => "https://docs.vendor.example/docs/amazon-keyspaces?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        public Parsers.Domain.SqlLanguage? SqlDialect => null;

        /// <summary>
        /// Object counting, profiling and data quality are all switched off for this type.
        /// </summary>
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;

        /// <summary>
        /// Filters may target tables, views and functions; like the folder list, a new array comes
        /// back on each call.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() =>
            new[]
            {
                FilterObjectTypeEnum.FilterObjectType.Table,
                FilterObjectTypeEnum.FilterObjectType.View,
                FilterObjectTypeEnum.FilterObjectType.Function
            };

        /// <summary>
        /// An empty array, so no filter kinds apply at server level.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes() => new FilterObjectTypeEnum.FilterObjectType[0];

        /// <summary>
        /// An empty array, so no filter kind is excluded from object counts.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount() => new FilterObjectTypeEnum.FilterObjectType[0];

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new NotImplementedException();
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new NotImplementedException();
        }
    }
}
