/*
 * Describes one database type to the shared layer: fixed identity values, the import folders it is
 * listed under, feature flags and its filterable object kinds. Two helpers build SQL fragments,
 * one for matching filter rules and one for reporting column lengths. Every member returns a
 * constant or a newly built value, so the class keeps no state and calls can come in any order.
 */
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes;

internal class AthenaSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
{
    public string DefaultConnectionPort => "444";
    public string FriendlyDisplayName => "Amazon Athena";
    public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.Athena;
    public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
    public string TypeValue => "ATHENA";

    /// <summary>
    /// Each read builds a new list, so a caller that adds or removes entries does not change what
    /// the next caller sees.
    /// </summary>
    public List<SharedImportFolderEnum.ImportFolder> ImportFolders =>
        new()
        {
            SharedImportFolderEnum.ImportFolder.Databases,
            SharedImportFolderEnum.ImportFolder.AWS
        };

    public string DocumentationLink => "https://docs.example/docs/amazon-athena?utm_source=App&utm_medium=App";
    public bool HasParentObjects => false;
    public bool CanShowObjectCounter => false;
    public bool HasEnabledProfiling => false;
    public bool SupportsDataQuality => false;
    public Parsers.Domain.SqlLanguage? SqlDialect => null;
    
    public Shared.Enums.FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
    {
        return new[]
        {
            FilterObjectTypeEnum.FilterObjectType.Table,
            FilterObjectTypeEnum.FilterObjectType.View
        };
    }

    public Shared.Enums.FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
    {
        return [];
    }

    public Shared.Enums.FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
    {
        return [];
    }

    /// <summary>
    /// Joins the two arguments as-is, so both must already be valid SQL expressions; for example
    /// "s.sch" and "s.nm" give CONCAT(s.sch, '.', s.nm), a schema-qualified name for filter rules
    /// to match against.
    /// </summary>
    public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
    {
        return $"CONCAT({schemaFieldName}, '.', {nameFieldName})";
    }
    
    /// <summary>
    /// Returns a CASE expression aliased data_length. Character types give their maximum length, or
    /// 'max' when that length is -1. Numeric types give their precision, followed by ", scale" when
    /// the scale is not null, so precision 10 and scale 2 give '10, 2'. Any other type has no
    /// matching branch and no ELSE, so it gives NULL.
    /// </summary>
    public string GetQueryForDataLength(string tableAlias)
    {
        return @"case
                    when data_type in ('CHAR','VARCHAR') then (
                        case 
                            when character_maximum_length =-1 then 'max'
                            else cast(character_maximum_length as char(8))
                        end)
                    when data_type in 
                            ('TINYINT', 'SMALLINT', 'MEDIUMINT', 'INT', 'BIGINT', 'FLOAT', 'DOUBLE', 'DECIMAL', 'BIT')
                        then concat(cast(numeric_precision as char(4)), 
                    case 
                        when numeric_scale is null then ''
                        else concat(', ', cast(numeric_scale as char(4)))
                    end)
                    end as `data_length`";
    }
}
