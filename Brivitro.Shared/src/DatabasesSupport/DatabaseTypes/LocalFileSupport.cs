/*
 * Describes local file sources to the shared database-support layer. They import into the storage
 * folder, report no dialect, and override the base class so that no import command can be created.
 * All five filter and query-fragment methods throw NotSupportedException, so callers must check
 * the type before using any filter or SQL-fragment method.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using System;
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class LocalFileSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort => "";

        public string FriendlyDisplayName => "Local File";

        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.LocalFile;
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
        public string TypeValue => "LOCAL_FILE";

        /// <summary>
        /// A single storage folder, in a new list on every read.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new() { SharedImportFolderEnum.ImportFolder.Storage };
        public string DocumentationLink => "https://brivitro.com";

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;

        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;

        public Parsers.Domain.SqlLanguage? SqlDialect => default; //not needed as we import directly
        /// <summary>
        /// Overrides the base class to turn off import-command creation for this type.
        /// </summary>
        public override bool CanCreateImportCommand => false;
        #region Filter

        /// <summary>
        /// Throws even for the list of filter kinds, unlike the metastore variants.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws instead of returning an empty array, so callers cannot treat this type as having
        /// no server-level kinds.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws rather than returning an empty array.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Always throws, whatever arguments are passed.
        /// </summary>
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Always throws; the alias is never read.
        /// </summary>
        public string GetQueryForDataLength(string tableAlias)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
