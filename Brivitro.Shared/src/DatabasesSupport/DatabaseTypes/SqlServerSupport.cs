using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes;

/// <summary>
/// Descriptor for SQL Server. The Azure SQL variants derive from it and override the name, type,
/// key, folders, link, parent objects and filter types, so those members are virtual.
/// </summary>
internal class SqlServerSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
{
    public virtual string DefaultConnectionPort => "1433";

    public virtual string FriendlyDisplayName => "SQL Server";

    public virtual SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType =>
        SharedDatabaseTypeEnum.DatabaseType.SqlServer;

    public virtual SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass =>
        SharedDatabaseClassEnum.DatabaseClass.Database;

    /// <summary>
    /// The key stored in the repository for SQL Server sources.
    /// </summary>
    public virtual string TypeValue => "SQLSERVER";

    public virtual List<SharedImportFolderEnum.ImportFolder> ImportFolders =>
        new()
        {
            SharedImportFolderEnum.ImportFolder.Databases
        };

    public virtual string DocumentationLink =>
        "https://docs.example/docs/microsoft-sql-server?utm_source=App&utm_medium=App";

    /// <summary>
    /// A server holds several databases, so the server is the parent object.
    /// </summary>
    public virtual bool HasParentObjects => true;

    public virtual bool CanShowObjectCounter => true;

    public virtual bool HasEnabledProfiling => true;

    public virtual bool SupportsDataQuality => true;

    public virtual SqlLanguage? SqlDialect => SqlLanguage.TransactSQL;

    #region FilterObjectTypes

    public override FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
    {
        return new[]
        {
            FilterObjectTypeEnum.FilterObjectType.Table,
            FilterObjectTypeEnum.FilterObjectType.View,
            FilterObjectTypeEnum.FilterObjectType.Procedure,
            FilterObjectTypeEnum.FilterObjectType.Function,
            FilterObjectTypeEnum.FilterObjectType.Sequence,
            FilterObjectTypeEnum.FilterObjectType.Job
        };
    }

    /// <summary>
    /// Agent jobs belong to the server, not to one database.
    /// </summary>
    public override FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
    {
        return new[] { FilterObjectTypeEnum.FilterObjectType.Job };
    }

    /// <summary>
    /// Jobs are filtered at server level and are left out of the per-database object counts.
    /// </summary>
    public virtual FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
    {
        return new[] { FilterObjectTypeEnum.FilterObjectType.Job };
    }

    #endregion

    /// <summary>
    /// T-SQL string concatenation: "s.name" and "o.name" give s.name + '.' + o.name.
    /// </summary>
    public override string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
    {
        return schemaFieldName + " + '.' + " + nameFieldName;
    }

    /// <summary>
    /// Reads INFORMATION_SCHEMA column metadata; the alias carries its own trailing dot ("c.") or
    /// is "" for none. Character and binary types give their length ("max" for -1), decimal and
    /// numeric give "precision, scale", every other type NULL.
    /// </summary>
    public override string GetQueryForDataLength(string tableAlias)
    {
        return $@"CASE
                WHEN {tableAlias}DATA_TYPE IN ('char', 'varchar', 'nchar', 'nvarchar', 'binary', 'varbinary')
                    THEN CASE WHEN {tableAlias}CHARACTER_MAXIMUM_LENGTH = -1 THEN 'max'
                              ELSE CAST({tableAlias}CHARACTER_MAXIMUM_LENGTH AS nvarchar(10)) END
                WHEN {tableAlias}DATA_TYPE IN ('decimal', 'numeric')
                    THEN CAST({tableAlias}NUMERIC_PRECISION AS nvarchar(10)) + ', ' + CAST({tableAlias}NUMERIC_SCALE AS nvarchar(10))
            END AS [data_length]";
    }
}
