/*
 * Describes the OpenAPI/Swagger source type: display and classification values, feature flags, and
 * tables as the only filterable object type. It has no SQL dialect, and both of its SQL-building
 * methods throw NotSupportedException, so callers must check the type before asking for
 * filter-rule or data-length expressions.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes;

internal class OpenAPISupport : DatabaseSupportSharedBase, IDatabaseSupportShared
{
    public string DefaultConnectionPort => string.Empty;
    public string FriendlyDisplayName => "OpenAPI/Swagger";
    public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.OpenAPI;
    public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
    public string TypeValue => "OPEN_API";
    /// <summary>
    /// An empty list places this type in no import folder.
    /// </summary>
    public List<SharedImportFolderEnum.ImportFolder> ImportFolders => [];
    public string DocumentationLink => "https://brivitro.com/docs/open-api?utm_source=App&utm_medium=App";
    public bool HasParentObjects => false;
    /// <summary>
    /// The object counter is shown for this type, even though the filter-rule and data-length SQL
    /// methods are unsupported.
    /// </summary>
    public bool CanShowObjectCounter => true;
    public bool HasEnabledProfiling => false;
    public bool SupportsDataQuality => false;
    public Parsers.Domain.SqlLanguage? SqlDialect => null;

    public override bool CanCreateImportCommand => false;

    public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
    {
        return
        [
            FilterObjectTypeEnum.FilterObjectType.Table
        ];
    }

    public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
    {
        // Throws instead of returning SQL, which matches SqlDialect being null for this type.
        throw new NotSupportedException();
    }

    public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
    {
        return [];
    }

    public string GetQueryForDataLength(string tableAlias)
    {
        throw new NotSupportedException();
    }

    public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
    {
        return [];
    }
}
