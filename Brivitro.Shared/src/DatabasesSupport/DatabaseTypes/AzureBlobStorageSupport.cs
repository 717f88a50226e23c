/*
 * Fills in the identity members that AzureStorageSupport leaves abstract, and inherits from it the
 * storage import folders, the disabled features and the empty SQL dialect.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes;

internal class AzureBlobStorageSupport : AzureStorageSupport
{
    public override string FriendlyDisplayName => "Azure Blob Storage";

    public override SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType =>
        SharedDatabaseTypeEnum.DatabaseType.AzureBlobStorage;

    public override string TypeValue => "AZURE_BLOB_STORAGE";

    public override string DocumentationLink =>
        "https://docs.example/docs/azure-blob-storage?utm_source=App&utm_medium=App";
}
