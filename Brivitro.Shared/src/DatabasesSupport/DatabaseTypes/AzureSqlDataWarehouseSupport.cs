/*
 * Reuses SqlServerSupport, overriding the identity values, documentation link and import folders
 * and setting HasParentObjects to false. Filter object types and all other behaviour come
 * unchanged from that base.
 */
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes;

internal class AzureSqlDataWarehouseSupport : SqlServerSupport, IDatabaseSupportShared
{
    public override string FriendlyDisplayName => "Azure Synapse Analytics (SQL Data Warehouse)";

    public override SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType =>
        SharedDatabaseTypeEnum.DatabaseType.AzureSQLDataWarehouse;

    public override string TypeValue => "AZURE_SQL_DATA_WAREHOUSE";

    /// <summary>
    /// Built fresh on each read, listing the type under Databases and Azure.
    /// </summary>
    public override List<SharedImportFolderEnum.ImportFolder> ImportFolders =>
        new()
        {
            SharedImportFolderEnum.ImportFolder.Databases,
            SharedImportFolderEnum.ImportFolder.Azure
        };

    public override string DocumentationLink =>
        "https://docs.example/docs/azure-sql-data-warehouse?utm_source=App&utm_medium=App";
    public override bool HasParentObjects => false;
}
