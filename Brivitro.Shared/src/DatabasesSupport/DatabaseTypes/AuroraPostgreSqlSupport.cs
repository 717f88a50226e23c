/*
 * Reuses PostgreSqlSupport for every member not overridden here, replacing only the identity
 * values, import folders and documentation link, so changes to that base reach this type unless
 * the member is overridden below.
 */
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes;

internal class AuroraPostgreSqlSupport : PostgreSqlSupport, IDatabaseSupportShared
{
    public override string FriendlyDisplayName => "Amazon Aurora PostgreSQL";

    public override SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType =>
        SharedDatabaseTypeEnum.DatabaseType.AuroraPostgreSQL;

    public override string TypeValue => "AURORA_POSTGRESQL";
    /// <summary>
    /// A new list on each read; it adds the AWS folder next to Databases.
    /// </summary>
    public override List<SharedImportFolderEnum.ImportFolder> ImportFolders =>
        new()
        {
            SharedImportFolderEnum.ImportFolder.Databases,
            SharedImportFolderEnum.ImportFolder.AWS
        };

    public override string DocumentationLink =>
        "https://docs.example/docs/amazon-aurora-postgresql-support?utm_source=App&utm_medium=App";
}
