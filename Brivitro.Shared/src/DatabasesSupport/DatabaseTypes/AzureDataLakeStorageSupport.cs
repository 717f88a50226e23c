/*
 * Supplies the display name, type enum, type code and documentation link that AzureStorageSupport
 * requires. Everything else, including the storage import folders and the disabled import command,
 * comes from that base.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes;

internal class AzureDataLakeStorageSupport : AzureStorageSupport
{
    public override string FriendlyDisplayName => "Azure Data Lake Storage (ADLS)";

    public override SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType =>
        SharedDatabaseTypeEnum.DatabaseType.AzureDataLakeStorage;

    public override string TypeValue => "AZURE_DATA_LAKE_STORAGE";

    public override string DocumentationLink =>
        "https://docs.example/docs/azure-data-lake-storage?utm_source=App&utm_medium=App";
}
