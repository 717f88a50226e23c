/*
 * Narrows MySqlSupport: it keeps the port, SQL dialect, filter object types, object counter and
 * data-length query. It turns off profiling and data quality, limits imports to the Databases
 * folder, and replaces the CONCAT filter rule with one that throws NotSupportedException.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class MySQLCoreSupport : MySqlSupport, IDatabaseSupportShared
    {
        public override string FriendlyDisplayName => "MySQL Core";

        public override SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.MySQLCore;

        public override string TypeValue => "MYSQL_CORE";

        public override bool HasEnabledProfiling => false;

        public override bool SupportsDataQuality => false;

        public override List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder>()
                {
                    SharedImportFolderEnum.ImportFolder.Databases,
                };

        /// <summary>
        /// Overrides the virtual base rule, so a request for a filter concatenation throws here
        /// instead of returning the CONCAT expression.
        /// </summary>
        public override string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            throw new System.NotSupportedException();
        }

        public override string DocumentationLink =>
            "https://vendor.example/docs/mysql-core?utm_source=App&utm_medium=App";
    }
}
