/*
 * Describes the MsFabricDataFactory type as a Database-class source. It has an empty default port,
 * the Databases import folder and a documentation link, with every capability flag false and no
 * SQL dialect. It also overrides the base class so that no import command can be created.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class MsFabricDataFactorySupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {

        #region IDatabaseSupport

        public string DefaultConnectionPort => "";

        public string FriendlyDisplayName => "MS Fabric - Data Factory";

        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType
            => SharedDatabaseTypeEnum.DatabaseType.MsFabricDataFactory;

        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;

        public string TypeValue => "MS_FABRIC_DATA_FACTORY";

        /// <summary>
        /// Builds a new list holding only the Databases folder each time it is read, so callers
        /// cannot change the stored set.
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
        /// Replaces the base-class setting so this type reports that it cannot create an import
        /// command.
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
