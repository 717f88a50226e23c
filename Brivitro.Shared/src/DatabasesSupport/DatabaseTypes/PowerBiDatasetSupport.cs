/*
 * Describes Power BI dataset sources to the shared layer through constant values. It declares no
 * port and no SQL dialect, turns off profiling, data quality and the object counter, and offers
 * Table as the only filter type. Nothing is stored, so members can be read in any order.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class PowerBiDatasetSupport : DatabaseSupportSharedBase, Interfaces.IDatabaseSupportShared
    {
        #region Properties
        public string DefaultConnectionPort => "";
        public string FriendlyDisplayName => "Power BI Dataset";
        public Enums.SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => Enums.SharedDatabaseTypeEnum.DatabaseType.PowerBiDataset;
        /// <summary>
        /// This source is classed as Database even though its only import folder is
        /// BusinessIntelligence.
        /// </summary>
        public Enums.SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => Enums.SharedDatabaseClassEnum.DatabaseClass.Database;
        public string TypeValue => "POWER_BI_DATASET";
        public List<Enums.SharedImportFolderEnum.ImportFolder> ImportFolders =>
            new List<Enums.SharedImportFolderEnum.ImportFolder>() { Enums.SharedImportFolderEnum.ImportFolder.BusinessIntelligence };
        public string DocumentationLink => "https://docs.example/docs/power-bi-premium-dataset?utm_source=App&utm_medium=App";
        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => false;
        public bool HasEnabledProfiling => false;
        public bool SupportsDataQuality { get => false; }
        /// <summary>
        /// A null dialect signals that there is no SQL language for this source.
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
            // Returns a new one-element array on every call.
            return new[] { Enums.FilterObjectTypeEnum.FilterObjectType.Table };
        }
        public Enums.FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            // Array.Empty returns a shared zero-length instance, so there is nothing a caller
            // could change.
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
