/*
 * Derives from Db2Support and replaces only its identity, documentation link, import folders and
 * profiling flag, turning profiling off. Every other answer, including filters and SQL fragments,
 * comes unchanged from Db2Support.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System.Linq;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;
using static Brivitro.Shared.Enums.SharedImportFolderEnum;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    class Db2BigQuerySupport : Db2Support, IDatabaseSupportShared
    {
        public override string FriendlyDisplayName => "IBM Db2 Big SQL";

        public override bool HasEnabledProfiling => false;

        public override DatabaseType SupportedDatabaseType => DatabaseType.IBMDb2BigQuery;

        public override string TypeValue => "IBM_DB2_BIG_QUERY";

        /// <summary>
        /// Because this overrides, callers holding a Db2Support reference also get this
        /// Databases-only list.
        /// </summary>
        public override System.Collections.Generic.List<ImportFolder> ImportFolders
        {
            get
            {
                return new[] {
                    ImportFolder.Databases
                }.ToList();
            }
        }

        public override string DocumentationLink => "https://vendor.example/docs/ibm-db2-big-sql?utm_source=App&utm_medium=App";
    }
}
