/*
 * Describes an ETL-class source, shown as beta. It implements IDatabaseSupportShared directly
 * rather than through the shared base class its siblings use. It therefore declares
 * HasImportUsingCustomFields and CanCreateImportCommand itself, fixed at false and true. It offers
 * five filter object types, the widest set in this group. Its server-level and not-countable lists
 * are empty, and both SQL-building methods throw NotSupportedException.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    class HevoSupport : IDatabaseSupportShared
    {
        public string DefaultConnectionPort => string.Empty;
        public string FriendlyDisplayName => "Hevo (beta)";
        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.Hevo;
        public string TypeValue => "HEVO";
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder>() { SharedImportFolderEnum.ImportFolder.ETL };
        public string DocumentationLink => "https://product.example/docs/hevo?utm_source=App&utm_medium=App";
        public bool HasParentObjects => false;
        public SqlLanguage? SqlDialect => null;
        public bool CanShowObjectCounter => true;
        /// <summary>
        /// These are neither virtual nor inherited, so a subclass can only hide them with new; it
        /// cannot override them.
        /// </summary>
        public bool HasImportUsingCustomFields => false;
        public bool SupportsDataQuality => false;
        public bool HasEnabledProfiling => false;
        public bool CanCreateImportCommand => true;

        /// <summary>
        /// Unlike FivetranSupport, which offers only ETLProgram, this type also offers program,
        /// source, destination and dataset filters.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new FilterObjectTypeEnum.FilterObjectType[]
        {
            FilterObjectTypeEnum.FilterObjectType.Program,
            FilterObjectTypeEnum.FilterObjectType.ETLProgram,
            FilterObjectTypeEnum.FilterObjectType.Source,
            FilterObjectTypeEnum.FilterObjectType.Destination, 
            FilterObjectTypeEnum.FilterObjectType.Dataset
        };
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName) => throw new NotSupportedException();
        /// <summary>
        /// The list is empty, so none of the five offered types is excluded from counting.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount() => Array.Empty<FilterObjectTypeEnum.FilterObjectType>();
        public string GetQueryForDataLength(string tableAlias) => throw new NotSupportedException();
        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes() => Array.Empty<FilterObjectTypeEnum.FilterObjectType>();
    }
}
