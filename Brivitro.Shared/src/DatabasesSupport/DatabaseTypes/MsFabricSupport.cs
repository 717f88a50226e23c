/*
 * Describes the MsFabric type as a Database-class source. It has an empty default port, the
 * Databases import folder only and a documentation link. Every capability flag is false, no SQL
 * dialect is given, and the base class is overridden so that no import command is offered.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class MsFabricSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {

        #region IDatabaseSupport

        public string DefaultConnectionPort => "";

        public string FriendlyDisplayName => "MS Fabric";

        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.MsFabric;

        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;

        public string TypeValue => "MS_FABRIC";

        /// <summary>
        /// Returns a new single-item list on every read, so edits by a caller are not kept.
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
        /// Overrides the base class so that this type reports it cannot create an import command.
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
        => throw new NotImplementedException();

        public string GetQueryForDataLength(string tableAlias)
            => throw new NotImplementedException();

    }
}
