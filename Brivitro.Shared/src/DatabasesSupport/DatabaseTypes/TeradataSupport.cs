/*
 * Describes Teradata as a supported database type through fixed values only: default port 1025,
 * the "TERADATA" type value, the Database class and the Databases import folder.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    class TeradataSupport : IDatabaseSupportShared
    {
        public string DefaultConnectionPort => "1025";
        public string FriendlyDisplayName => "Teradata";
        public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.Teradata;
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
        public string TypeValue => "TERADATA";
        /// <summary>
        /// A new list is built on every read, so a caller that changes it does not affect later
        /// reads.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder>() { SharedImportFolderEnum.ImportFolder.Databases };
        public string DocumentationLink => "https://docs.example/docs/teradata?utm_source=App&utm_medium=App";
    }
}
