/*
 * Describes a tabular analysis source through constant flags and collections: no counting,
 * profiling or data quality, custom-field import switched on, and tables as the only filterable
 * kind. It is offered under two import folders. Every member returns a literal or a newly built
 * collection, so the class holds no state.
 */
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class SsasTabularSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort => "";

        public string FriendlyDisplayName => "SQL Server Analysis Services (SSAS) Tabular";

        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.SsasTabular;

        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;

        public string TypeValue => "SSAS_TABULAR";

        /// <summary>
        /// Both Databases and Azure are returned, so the type appears in either folder; each read
        /// builds a new list.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder> { SharedImportFolderEnum.ImportFolder.Databases, SharedImportFolderEnum.ImportFolder.Azure };
        public string DocumentationLink => "https://brivitro.com/docs/analysis-services-tabular?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;
        public SqlLanguage? SqlDialect => null;

        /// <summary>
        /// Overrides the value inherited from DatabaseSupportSharedBase so that import using custom
        /// fields is switched on for this type.
        /// </summary>
        public override bool HasImportUsingCustomFields => true;

        /// <summary>
        /// Table is the only filterable kind; the list is copied into a fresh array on every call.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            return new List<FilterObjectTypeEnum.FilterObjectType>
            {
                FilterObjectTypeEnum.FilterObjectType.Table,
            }.ToArray();
        }

        /// <summary>
        /// Returns an empty array, never null, as does GetFilterTypesNotSupportedForCount, so
        /// callers can loop over either without a null check.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            return new FilterObjectTypeEnum.FilterObjectType[] { };
        }

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
        {
            return new FilterObjectTypeEnum.FilterObjectType[] { };
        }

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new System.NotImplementedException();
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new System.NotImplementedException();
        }
    }
}
