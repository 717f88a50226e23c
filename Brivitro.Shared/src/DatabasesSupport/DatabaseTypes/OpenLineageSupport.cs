/*
 * Describes the OpenLineage source type: display and classification values, the ETL import folder,
 * and jobs, sources and destinations as the filterable object types. It has no SQL dialect, and
 * its two SQL-building methods throw NotSupportedException, so callers must branch on the type
 * before using them.
 */
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Parsers.Domain;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes;

internal class OpenLineageSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
{
    public string DefaultConnectionPort => throw new NotImplementedException();

    public string FriendlyDisplayName => "OpenLineage (beta)";
    public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.OpenLineage;
    public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
    public string TypeValue => "OPEN_LINEAGE";
    public List<SharedImportFolderEnum.ImportFolder> ImportFolders => [SharedImportFolderEnum.ImportFolder.ETL];
    public string DocumentationLink => "https://brivitro.com/docs/openlineage?utm_source=App&utm_medium=App";
    public bool HasParentObjects => false;
    public bool HasEnabledProfiling => false;
    public SqlLanguage? SqlDialect => null;

    public bool CanShowObjectCounter => false;

    public bool SupportsDataQuality => false;

    public bool CanCreateImportCommand => true;

    public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
    {
        // Lists job, source and destination as the filterable types, with no table, view or
        // routine entries.
        return [FilterObjectTypeEnum.FilterObjectType.Job, FilterObjectTypeEnum.FilterObjectType.Source, FilterObjectTypeEnum.FilterObjectType.Destination];
    }

    public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
    {
        throw new NotSupportedException();
    }

    public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
    {
        // Empty: no filter type is excluded from counting.
        return [];
    }

    public string GetQueryForDataLength(string tableAlias)
    {
        // Throws NotSupportedException, because with SqlDialect null there is no column-metadata
        // SQL to build.
        throw new NotSupportedException();
    }

    public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
    {
        return [];
    }
}
