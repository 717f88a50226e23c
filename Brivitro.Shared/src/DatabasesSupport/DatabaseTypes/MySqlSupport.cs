/*
 * Supplies the settings and SQL fragments for a relational type on default port 3306, and is the
 * base of MariaDbSupport and MySQLCoreSupport. Identity values, import folders, documentation
 * link, profiling, data quality and the filter rule are virtual. The port, object counter, SQL
 * dialect, filter types and data-length query are fixed. Filtering covers tables, views,
 * procedures and functions, with no server-level types and none excluded from counting.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class MySqlSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        #region IDatabaseSupport

        public string DefaultConnectionPort => "3306";

        public virtual string FriendlyDisplayName => "MySQL";

        public virtual SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType
            => SharedDatabaseTypeEnum.DatabaseType.MySQL;

        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;

        public virtual string TypeValue => "MYSQL";

        public virtual List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder>()
                {
                    SharedImportFolderEnum.ImportFolder.Databases,
                    SharedImportFolderEnum.ImportFolder.Azure,
                    SharedImportFolderEnum.ImportFolder.AWS,
                };

        public virtual string DocumentationLink => "https://vendor.example/docs/mysql?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => true;

        public virtual bool HasEnabledProfiling => true;

        public virtual bool SupportsDataQuality => true;
        public Parsers.Domain.SqlLanguage? SqlDialect => Parsers.Domain.SqlLanguage.DataMySQL;

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() =>
            new FilterObjectTypeEnum.FilterObjectType[]
            {
                FilterObjectTypeEnum.FilterObjectType.Table,
                FilterObjectTypeEnum.FilterObjectType.View,
                FilterObjectTypeEnum.FilterObjectType.Procedure,
                FilterObjectTypeEnum.FilterObjectType.Function
            };

        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
            => Array.Empty<FilterObjectTypeEnum.FilterObjectType>();

        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
            => Array.Empty<FilterObjectTypeEnum.FilterObjectType>();

        /// <summary>
        /// Joins schema and object name with a dot. Both arguments are inserted verbatim as SQL
        /// expressions, not as quoted literals. For example, ("t.schema_name", "t.name") gives
        /// CONCAT(t.schema_name, '.', t.name).
        /// </summary>
        public virtual string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            return $"CONCAT({schemaFieldName}, '.', {nameFieldName})";
        }

        /// <summary>
        /// Returns a fixed CASE expression aliased data_length, so the surrounding query must
        /// supply data_type, character_maximum_length, numeric_precision and numeric_scale. CHAR
        /// and VARCHAR give the length, or 'max' when it is -1. FLOAT, DOUBLE and DECIMAL give the
        /// precision plus ', scale' when the scale is not null, so DECIMAL(10,2) yields '10, 2'.
        /// Any other type matches no branch and yields NULL.
        /// </summary>
        public string GetQueryForDataLength(string tableAlias)
            => @"case
                    when upper(data_type) in ('CHAR','VARCHAR') then (
                        case 
                            when character_maximum_length =-1 then 'max'
                            else cast(character_maximum_length as char(8))
                        end)
                    when upper(data_type) in 
                            ('FLOAT', 'DOUBLE', 'DECIMAL') 
                        then concat(cast(numeric_precision as char(4)), 
                    case 
                        when numeric_scale is null then ''
                        else concat(', ', cast(numeric_scale as char(4)))
                    end)
                    end as `data_length`";

        #endregion
    }
}
