/*
 * Describes the MsFabricRealTimeAnalytics type as a Database-class source. It has an empty default
 * port, a single Databases import folder and a documentation link. Every capability flag is false
 * and no SQL dialect is set. The base class is overridden so that no import command is offered.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class MsFabricRealTimeAnalyticsSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {

        #region IDatabaseSupport

        public string DefaultConnectionPort => "";

        public string FriendlyDisplayName => "MS Fabric - Real-Time Analytics";

        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType
            => SharedDatabaseTypeEnum.DatabaseType.MsFabricRealTimeAnalytics;

        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;

        public string TypeValue => "MS_FABRIC_REAL_TIME_ANALYTICS";

        /// <summary>
        /// Rebuilt on each read, so the Databases-only list cannot be changed by a caller.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder>()
                {
                    SharedImportFolderEnum.ImportFolder.Databases,
                };

        public string DocumentationLink => "https://vendor.example/docs/microsoft-fabric?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;

        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;
        public Parsers.Domain.SqlLanguage? SqlDialect => null;

        /// <summary>
        /// Overrides the base class to report that an import command cannot be created for this
        /// type.
        /// </summary>
        public override bool CanCreateImportCommand => false;

        #endregion

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
            => throw new NotImplementedException();

        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
            => throw new NotImplementedException();

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
            => throw new NotImplementedException();

        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new NotImplementedException();
        }

        public string GetQueryForDataLength(string tableAlias)
            => throw new NotImplementedException();
    }
}
