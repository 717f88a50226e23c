/*
 * Describes a manually maintained database source: there is no port, documentation link, SQL
 * dialect or import folder, and every capability flag is false. Filtering offers only the
 * Structure object type. There are no server-level filter types and none are excluded from
 * counting. Building a filter concatenation throws.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class ManualDatabaseSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {

        #region IDatabaseSupport

        public string DefaultConnectionPort => String.Empty;

        public string FriendlyDisplayName => "Manual database";

        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.Manual;

        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;

        public string TypeValue => "MANUAL";

        /// <summary>
        /// Builds a new empty list on every read, so a caller that adds to it changes nothing held
        /// here.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder>();

        public string DocumentationLink => String.Empty;

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;

        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;
        public Parsers.Domain.SqlLanguage? SqlDialect => null;

        /// <summary>
        /// Overrides the base class so this type reports that it cannot create an import command.
        /// </summary>
        public override bool CanCreateImportCommand => false;

        #endregion

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
            => new FilterObjectTypeEnum.FilterObjectType[] { FilterObjectTypeEnum.FilterObjectType.Structure };

        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
            => Array.Empty<FilterObjectTypeEnum.FilterObjectType>();

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
            => Array.Empty<FilterObjectTypeEnum.FilterObjectType>();

        /// <summary>
        /// Always throws NotSupportedException, because this type has no schema-and-name expression
        /// to build.
        /// </summary>
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new NotSupportedException();
        }

        public string GetQueryForDataLength(string tableAlias)
            => throw new NotImplementedException();
    }
}
