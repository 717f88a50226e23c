/*
 * Describes Power BI reports and datasets to the shared layer through constants. It gives 443 as
 * the port and no SQL dialect, turns off profiling, data quality and the object counter, and
 * filters on reports, datasets and dashboards. The name, type and type value are virtual, so a
 * subclass can change them while inheriting everything else.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class PowerBiReportsAndDatasetsSupport : DatabaseSupportSharedBase, Interfaces.IDatabaseSupportShared
    {
        #region Properties
        /// <summary>
        /// The HTTPS port, returned as text rather than as a number.
        /// </summary>
        public string DefaultConnectionPort => "443";
        public virtual string FriendlyDisplayName => "Power BI Reports and Datasets";
        public virtual Enums.SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => Enums.SharedDatabaseTypeEnum.DatabaseType.PowerBiReportsAndDatasets;
        /// <summary>
        /// This source is classed as Reporting, and that class is not virtual, so a subclass keeps
        /// it.
        /// </summary>
        public Enums.SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => Enums.SharedDatabaseClassEnum.DatabaseClass.Reporting;
        public virtual string TypeValue => "POWER_BI";
        public List<Enums.SharedImportFolderEnum.ImportFolder> ImportFolders =>
            new List<Enums.SharedImportFolderEnum.ImportFolder>() { Enums.SharedImportFolderEnum.ImportFolder.BusinessIntelligence };
        public string DocumentationLink => "https://docs.example/docs/power-bi?utm_source=App&utm_medium=App";
        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;
        public bool SupportsDataQuality { get => false; }
        /// <summary>
        /// A null dialect means that callers find no SQL language to parse.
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
            // Returns a fresh array of three types in the order Report, Dataset, Dashboard.
            return new[] { Enums.FilterObjectTypeEnum.FilterObjectType.Report,
                Enums.FilterObjectTypeEnum.FilterObjectType.Dataset,
                Enums.FilterObjectTypeEnum.FilterObjectType.Dashboard };
        }
        public Enums.FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            // Array.Empty hands back a shared zero-length array, so no caller can change what
            // others receive.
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
