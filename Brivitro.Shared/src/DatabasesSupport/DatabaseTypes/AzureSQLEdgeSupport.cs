/*
 * Takes every member from SqlServerSupport except the identity values, the import folders, which
 * swap in Azure, and HasParentObjects, which is forced to false. The documentation link is not
 * overridden, so it is inherited from SqlServerSupport.
 */
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes;

internal class AzureSQLEdgeSupport : SqlServerSupport, IDatabaseSupportShared
{
    public override string FriendlyDisplayName => "Azure SQL Edge";

    public override SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType =>
        SharedDatabaseTypeEnum.DatabaseType.AzureSQLEdge;

    public override List<SharedImportFolderEnum.ImportFolder> ImportFolders =>
        new()
        {
            SharedImportFolderEnum.ImportFolder.Databases,
            SharedImportFolderEnum.ImportFolder.Azure
        };

    public override string TypeValue => "AZURE_SQL_EDGE";
    public override bool HasParentObjects => false;
}
