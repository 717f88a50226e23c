/*
 * Describes the cloud warehouse source and is the parent of SnowflakeEnterpriseLineageSupport:
 * members marked virtual are the ones the subclass replaces, the rest are shared by both. Besides
 * constant flags and filter lists it builds two SQL fragments, one for schema-qualified names in
 * filter rules and one that renders a column's length as text. Of the nine filterable kinds, Job
 * and DataChangeTracking can be filtered but are kept out of counts.
 */
using System.Collections.Generic;
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class SnowflakeSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        public string DefaultConnectionPort => "443";

        public virtual string FriendlyDisplayName => "Snowflake";

        public virtual SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.Snowflake;

        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;

        public virtual string TypeValue => "SNOWFLAKE";

        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new List<SharedImportFolderEnum.ImportFolder> { SharedImportFolderEnum.ImportFolder.Databases };
        public virtual string DocumentationLink => "https://brivitro.com/docs/snowflake-database?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => true;
        public virtual bool HasEnabledProfiling => true;

        public virtual bool SupportsDataQuality => true;

        public SqlLanguage? SqlDialect => SqlLanguage.SqLite;

        /// <summary>
        /// Virtual so the lineage subclass can shrink the set; a fresh array is returned on every
        /// call.
        /// </summary>
        public virtual FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            return new List<FilterObjectTypeEnum.FilterObjectType>
            {
                FilterObjectTypeEnum.FilterObjectType.Table,
                FilterObjectTypeEnum.FilterObjectType.View,
                FilterObjectTypeEnum.FilterObjectType.Procedure,
                FilterObjectTypeEnum.FilterObjectType.Function,
                FilterObjectTypeEnum.FilterObjectType.ETLProgram,
                FilterObjectTypeEnum.FilterObjectType.Structure,
                FilterObjectTypeEnum.FilterObjectType.Sequence,
                FilterObjectTypeEnum.FilterObjectType.DataChangeTracking,
                FilterObjectTypeEnum.FilterObjectType.Job
            }.ToArray();
        }

        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            return new FilterObjectTypeEnum.FilterObjectType[] { };
        }

        public virtual FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
        {
            return new FilterObjectTypeEnum.FilterObjectType[] { FilterObjectTypeEnum.FilterObjectType.Job, FilterObjectTypeEnum.FilterObjectType.DataChangeTracking };
        }

        /// <summary>
        /// For example "schema_name" and "table_name" give "schema_name || '.' || table_name";
        /// arguments are inserted verbatim and must be valid SQL.
        /// </summary>
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            return schemaFieldName + " || '.' || " + nameFieldName;
        }

        /// <summary>
        /// The fragment reads data_type, character_maximum_length, numeric_precision and
        /// numeric_scale through the alias c, so the surrounding query must expose the column
        /// source under that name. TEXT columns give their maximum length, for example '255';
        /// NUMBER columns give precision and scale joined by a comma and space, so 38 and 0 give
        /// '38, 0'; any other type gives an empty string. The double-quoted alias "data_length"
        /// keeps its lower case as a quoted identifier.
        /// </summary>
        public string GetQueryForDataLength(string tableAlias)
        {
            return @"case when c.data_type='TEXT' 
                    then to_char(c.character_maximum_length)
                when c.data_type='NUMBER' 
                    then concat(concat(to_char(c.numeric_precision), ', '), to_char(c.numeric_scale))
                else '' END as ""data_length"" ";
        }
    }
}
