/*
 * Reuses all of MySqlSupport's behaviour: the port, SQL dialect, filter types, CONCAT filter rule,
 * data-length query, object counter, profiling flag and data-quality flag. It overrides only the
 * identity values, the documentation link and the import folders.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class MariaDbSupport : MySqlSupport, IDatabaseSupportShared
    {
        public override string FriendlyDisplayName => "MariaDB";

        public override SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType =>
            SharedDatabaseTypeEnum.DatabaseType.MariaDB;

        public override string TypeValue => "MARIADB";

        /// <summary>
        /// Holds the same three folders as the base list, and the list is rebuilt on every read.
        /// </summary>
        public override List<SharedImportFolderEnum.ImportFolder> ImportFolders => new()
                {
                    SharedImportFolderEnum.ImportFolder.Databases,
                    SharedImportFolderEnum.ImportFolder.Azure,
                    SharedImportFolderEnum.ImportFolder.AWS,
                };

        public override string DocumentationLink =>
            "https://vendor.example/docs/mariadb?utm_source=App&utm_medium=App";
    }
}
