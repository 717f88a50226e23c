/*
 * Describes a cloud variant of the DBT_CORE connector by overriding all seven virtual descriptor
 * properties of DBTCoreSupport. The filter types, capability flags, null SQL dialect and disabled
 * import command all come unchanged from that parent.
 */
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class DBTCloudSupport : DBTCoreSupport, IDatabaseSupportShared
    {
        /// <summary>
        /// This is overridden with the same empty value as the parent. Class and import folders
        /// also match, so only the display name, enum type, type value and documentation link
        /// actually differ.
        /// </summary>
        public override string DefaultConnectionPort
                     => "";

        public override string FriendlyDisplayName
            => "dbt Cloud (beta)";

        public override SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType
            => SharedDatabaseTypeEnum.DatabaseType.DBTCloud;

        public override SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass
            => SharedDatabaseClassEnum.DatabaseClass.Database;

        public override string TypeValue
            => "DBT_CLOUD";

        public override List<SharedImportFolderEnum.ImportFolder> ImportFolders
            => new List<SharedImportFolderEnum.ImportFolder>
        {
           SharedImportFolderEnum.ImportFolder.ETL,
        };

        public override string DocumentationLink
            => "https://brivitro.com/docs/dbt-cloud?utm_source=App&utm_medium=App";
    }
}
