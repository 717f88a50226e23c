/*
 * Describes Power BI Report Server sources to the shared layer as constants. It declares no port
 * and no SQL dialect, turns off profiling, data quality and the object counter, and filters only
 * on reports and datasets. No state is held, so callers can read members in any order.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class PowerBiReportServerSupport : DatabaseSupportSharedBase, Interfaces.IDatabaseSupportShared
    {
        #region Properties
        /// <summary>
        /// An empty string rather than null, the same value that the pasted-metadata sources give
        /// as a literal "".
        /// </summary>
        public string DefaultConnectionPort => string.Empty;
        public string FriendlyDisplayName => "Power BI Report Server";
        public Enums.SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => Enums.SharedDatabaseTypeEnum.DatabaseType.PowerBiReportServer;
        /// <summary>
        /// This source is classed as Reporting, unlike PowerBiDatasetSupport, which reports
        /// Database.
        /// </summary>
        public Enums.SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => Enums.SharedDatabaseClassEnum.DatabaseClass.Reporting;
        public string TypeValue => "POWER_BI_SERVER";
        public List<Enums.SharedImportFolderEnum.ImportFolder> ImportFolders =>
            new List<Enums.SharedImportFolderEnum.ImportFolder>() { Enums.SharedImportFolderEnum.ImportFolder.BusinessIntelligence };
        public string DocumentationLink => "https://docs.example/docs/power-bi-report-server?utm_source=App&utm_medium=App";
        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;
        public bool SupportsDataQuality { get => false; }
        /// <summary>
        /// Null tells callers that no SQL dialect applies here.
        /// </summary>
        public Parsers.Domain.SqlLanguage? SqlDialect
        {
            get
            {
                return null;
            }
        }
        #endregion
        #region Methods
        public Enums.FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            // A new array is built per call, with Report listed before Dataset.
            return new[] {
                                                            Enums.FilterObjectTypeEnum.FilterObjectType.Report,
                                                            Enums.FilterObjectTypeEnum.FilterObjectType.Dataset };
        }
        public Enums.FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            // Array.Empty returns a shared instance of length zero, which callers cannot alter.
            return Array.Empty<Enums.FilterObjectTypeEnum.FilterObjectType>();
        }
        public Enums.FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
        {
            return Array.Empty<Enums.FilterObjectTypeEnum.FilterObjectType>();
        }

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new NotImplementedException();
        }

        public string GetQueryForDataLength(string tableAlias)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
