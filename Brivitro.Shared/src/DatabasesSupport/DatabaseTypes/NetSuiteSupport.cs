/*
 * Describes the NetSuite source type to shared code: fixed port, display and classification
 * values, feature flags, and a filter limited to tables. Several members are virtual, so a derived
 * type can replace its name, enum type, type value, import folders and documentation target while
 * keeping the rest.
 */
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes;

internal class NetSuiteSupport : DatabaseSupportSharedBase, Interfaces.IDatabaseSupportShared
{
    public string DefaultConnectionPort => "1708";
    /// <summary>
    /// Marked virtual so a subclass can replace the display name, while the port and the flags
    /// below are not virtual and cannot be overridden.
    /// </summary>
    public virtual string FriendlyDisplayName => "NetSuite";
    public virtual SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.NetSuite;
    public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
    public virtual string TypeValue => "NETSUITE";
    public virtual List<SharedImportFolderEnum.ImportFolder> ImportFolders => [SharedImportFolderEnum.ImportFolder.Applications];
    public virtual string DocumentationLink => "https://brivitro.com/docs/netsuite?utm_source=App&utm_medium=App";
    public bool HasParentObjects => false;
    public bool CanShowObjectCounter => false;
    public bool HasEnabledProfiling => false;
    public bool SupportsDataQuality => false;
    public Parsers.Domain.SqlLanguage? SqlDialect => null;

    public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
    {
        // Tables are the only filterable object type. The two empty arrays below mean there are no
        // server-level filter types and no types excluded from counting.
        return
        [
            FilterObjectTypeEnum.FilterObjectType.Table
        ];
    }

    public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
    {
        return [];
    }

    public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
    {
        return [];
    }

    public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
    {
        throw new NotImplementedException();
    }

    public string GetQueryForDataLength(string tableAlias)
    {
        throw new NotImplementedException();
    }
}
