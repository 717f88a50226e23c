/*
 * Declares a database type with no default port, listed under the Databases and Azure import
 * folders. It turns off parent objects, counters, profiling and data quality, has no SQL dialect,
 * and offers only tables as filterable objects. All members return constants or newly built
 * collections, so it keeps no state.
 */
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes;

internal class AzureAsTabularSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
{
    /// <summary>
    /// Empty rather than null, so code that handles the port as a string works without a null
    /// check.
    /// </summary>
    public string DefaultConnectionPort => "";
    public string FriendlyDisplayName => "Azure Analysis Services Tabular";

    public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType =>
        SharedDatabaseTypeEnum.DatabaseType.AzureAsTabular;

    public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass =>
        SharedDatabaseClassEnum.DatabaseClass.Database;

    public string TypeValue => "SSAS_AZ_TABULAR";

    public List<SharedImportFolderEnum.ImportFolder> ImportFolders =>
        new()
        {
            SharedImportFolderEnum.ImportFolder.Databases,
            SharedImportFolderEnum.ImportFolder.Azure
        };

    public string DocumentationLink =>
        "https://docs.example/docs/analysis-services-tabular?utm_source=App&utm_medium=App";
    public bool HasParentObjects => false;
    public bool CanShowObjectCounter => false;
    public bool HasEnabledProfiling => false;
    public bool SupportsDataQuality => false;
    public Parsers.Domain.SqlLanguage? SqlDialect => null;

    /// <summary>
    /// Only Table is offered; views and routines are not listed for this type.
    /// </summary>
    public Shared.Enums.FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
    {
        return
        [
            FilterObjectTypeEnum.FilterObjectType.Table
        ];
    }

    /// <summary>
    /// An empty array, so there are no server-level filter types.
    /// </summary>
    public Shared.Enums.FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
    {
        return [];
    }
    public Shared.Enums.FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
    {
        return [];
    }
}
