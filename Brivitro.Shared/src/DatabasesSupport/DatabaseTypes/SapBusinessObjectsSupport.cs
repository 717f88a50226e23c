/*
 * Describes SAP BusinessObjects BI to shared code as a public reporting-class source under the
 * business intelligence import folder. All its capability flags are off, it has no SQL dialect,
 * and dataset, report and dashboard are its filterable object types. Like the other types here, it
 * returns constants or newly built collections and keeps no state.
 */
using System;
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    public class SapBusinessObjectsSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort => throw new NotImplementedException();
        public string FriendlyDisplayName => "SAP BusinessObjects BI";
        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.SapBusinessObjects;
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Reporting;
        public string TypeValue => "SAP_BUSINESS_OBJECTS";
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders
        {
            // Builds a new single-item list on each read, so changes a caller makes never reach
            // later readers.
            get => new() { SharedImportFolderEnum.ImportFolder.BusinessIntelligence };
        }
        public string DocumentationLink => "https://brivitro.com/docs/sap-businessobjects?utm_source=App&utm_medium=App";
        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;
        public bool SupportsDataQuality => false;
        public SqlLanguage? SqlDialect => null;

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            // Returns Dataset, Report and Dashboard in that order, and builds a new array on every
            // call.
            return new[]
            {
                FilterObjectTypeEnum.FilterObjectType.Dataset,
                FilterObjectTypeEnum.FilterObjectType.Report,
                FilterObjectTypeEnum.FilterObjectType.Dashboard
            };
        }

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new NotImplementedException();
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns the cached empty array. Together with the empty result of
        /// GetFilterTypesNotSupportedForCount, this means no filter type is listed as server-level
        /// or as unsupported for counting.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            return Array.Empty<FilterObjectTypeEnum.FilterObjectType>();
        }

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
        {
            return Array.Empty<FilterObjectTypeEnum.FilterObjectType>();
        }
    }
}
