/*
 * Reuses MySqlSupport and overrides only the display name, database type, type value,
 * documentation link and import folders. The port, dialect, filter types and SQL fragments all
 * come from the MySQL base.
 */
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class PerconaMySqlSupport : MySqlSupport, Interfaces.IDatabaseSupportShared
    {
        public override string FriendlyDisplayName => "Percona Server for MySQL";

        public override SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.PerconaMySQL;

        public override string TypeValue => "PERCONA_MYSQL";

        public override List<SharedImportFolderEnum.ImportFolder> ImportFolders =>
            new() { SharedImportFolderEnum.ImportFolder.Databases };

        public override string DocumentationLink => "https://docs.example/docs/percona-mysql?utm_source=App&utm_medium=App";
    }

}
