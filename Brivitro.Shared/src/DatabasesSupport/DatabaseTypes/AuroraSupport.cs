/*
 * Reuses MySqlSupport for every member not overridden here, so only the identity values, import
 * folders and documentation link differ from that base.
 */
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes;

internal class AuroraSupport : MySqlSupport, IDatabaseSupportShared
{
    public override string FriendlyDisplayName => "Amazon Aurora MySQL";

    public override SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType =>
        SharedDatabaseTypeEnum.DatabaseType.Aurora;

    public override string TypeValue => "AURORA";
    /// <summary>
    /// Built anew on each read, listing the type under both the Databases and AWS folders.
    /// </summary>
    public override List<SharedImportFolderEnum.ImportFolder> ImportFolders =>
        new()
        {
            SharedImportFolderEnum.ImportFolder.Databases,
            SharedImportFolderEnum.ImportFolder.AWS
        };

    public override string DocumentationLink =>
        "https://docs.example/docs/amazon-aurora?utm_source=App&utm_medium=App";
}
