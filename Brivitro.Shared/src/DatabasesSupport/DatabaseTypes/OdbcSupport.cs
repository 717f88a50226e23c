/*
 * Describes the generic ODBC source type: no default port, a beta display name, the Generic import
 * folder, and tables, views, procedures and functions as filterable objects. It also builds a
 * schema-dot-name SQL expression for filter rules. All members return constants, so there is no
 * state and no required call order.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes;

internal class OdbcSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
{
    /// <summary>
    /// An empty string rather than a number, so no port is proposed by default for this type.
    /// </summary>
    public string DefaultConnectionPort => string.Empty;
    public string FriendlyDisplayName => "ODBC (beta version)";
    public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.Odbc;
    public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
    public string TypeValue => "ODBC";
    public List<SharedImportFolderEnum.ImportFolder> ImportFolders => [SharedImportFolderEnum.ImportFolder.Generic];
    public string DocumentationLink => "https://brivitro.com/docs/odbc-drivers?utm_source=App&utm_medium=App";
    public bool HasParentObjects => false;
    public bool CanShowObjectCounter => false;
    public bool HasEnabledProfiling => false;
    public bool SupportsDataQuality => false;
    public Parsers.Domain.SqlLanguage? SqlDialect => null;

    public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
    {
        return
        [
            FilterObjectTypeEnum.FilterObjectType.Table,
            FilterObjectTypeEnum.FilterObjectType.View,
            FilterObjectTypeEnum.FilterObjectType.Procedure,
            FilterObjectTypeEnum.FilterObjectType.Function
        ];
    }

    public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
    {
        // Empty: no object types are filtered at server level for this type.
        return [];
    }

    public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
    {
        return [];
    }

    public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
    {
        // Joins the parts with the + operator rather than CONCAT or ||, so "t.SCHEMA" and "t.NAME"
        // give t.SCHEMA + '.' + t.NAME; the inputs are inserted without quoting.
        return schemaFieldName + " + '.' + " + nameFieldName;
    }

    public string GetQueryForDataLength(string tableAlias)
    {
        throw new NotImplementedException();
    }
}
