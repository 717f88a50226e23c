/*
 * Describes an ETL type rather than a store of tables. It is listed under the ETL and Azure import
 * folders, has no port or SQL dialect, and disables counters, profiling and data quality. It
 * filters by ETL programs, datasets, sources and destinations instead of tables.
 */
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes;

internal class AzureDataFactorySupport : DatabaseSupportSharedBase, IDatabaseSupportShared
{
    public string DefaultConnectionPort => "";
    public string FriendlyDisplayName => "Azure Data Factory";

    public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType =>
        SharedDatabaseTypeEnum.DatabaseType.AzureDataFactory;

    public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass =>
        SharedDatabaseClassEnum.DatabaseClass.Database;

    public string TypeValue => "AZURE_DATA_FACTORY";

    public List<SharedImportFolderEnum.ImportFolder> ImportFolders =>
        new()
        {
            SharedImportFolderEnum.ImportFolder.ETL,
            SharedImportFolderEnum.ImportFolder.Azure
        };

    public string DocumentationLink =>
        "https://docs.example/docs/azure-data-factory?utm_source=App&utm_medium=App";
    public bool HasParentObjects => false;
    public bool CanShowObjectCounter => false;
    public bool HasEnabledProfiling => false;
    public bool SupportsDataQuality => false;
    public Parsers.Domain.SqlLanguage? SqlDialect => null;
    /// <summary>
    /// The only member here that overrides DatabaseSupportSharedBase; it switches import to use
    /// custom fields for this type.
    /// </summary>
    public override bool HasImportUsingCustomFields => true;

    /// <summary>
    /// Four object kinds, none of them tables or views, so filter rules for this type can target
    /// only these.
    /// </summary>
    public Shared.Enums.FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
    {
        return new[]
        {
            FilterObjectTypeEnum.FilterObjectType.ETLProgram,
            FilterObjectTypeEnum.FilterObjectType.Dataset,
            FilterObjectTypeEnum.FilterObjectType.Source,
            FilterObjectTypeEnum.FilterObjectType.Destination,
        };
    }

    public Shared.Enums.FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
    {
        return [];
    }

    /// <summary>
    /// Empty, so none of the four filter types is excluded from counting.
    /// </summary>
    public Shared.Enums.FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
    {
        return [];
    }
}
