/*
 * Describes a metastore source that uses an Oracle-style SQL dialect to the shared
 * database-support layer. Its properties return fixed display, type and classification values, and
 * its methods list which object kinds filters may target and build SQL fragments that callers
 * insert into their own queries. No member shown here keeps state, so calls may come in any order.
 * Unlike the other metastore variants, it names a SQL dialect, lets filters target packages and
 * procedures, and returns real SQL from both fragment builders.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class HiveMetastoreOracleSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
    {
        #region Variables

        public string DefaultConnectionPort { get => ""; }

        public virtual string FriendlyDisplayName => "Hive Metastore - Oracle";

        public virtual SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreOracle;
        public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
        public virtual string TypeValue => "HIVE_METASTORE_ORACLE";
        /// <summary>
        /// A new list is built on every read, so a caller that changes the returned list does not
        /// affect what later callers get.
        /// </summary>
        public List<SharedImportFolderEnum.ImportFolder> ImportFolders => new() { SharedImportFolderEnum.ImportFolder.Databases };

        public string DocumentationLink => "https://brivitro.com/docs/apache-hive-metastore?utm_source=App&utm_medium=App";

        public bool HasParentObjects => false;

        public bool CanShowObjectCounter => false;

        public bool HasEnabledProfiling => false;

        public bool SupportsDataQuality => false;

        /// <summary>
        /// The only metastore variant here that reports a dialect; the others return null.
        /// </summary>
        public Parsers.Domain.SqlLanguage? SqlDialect => Parsers.Domain.SqlLanguage.Oracle;

        #endregion

        /// <summary>
        /// A new five-element array is built on each call; package and procedure appear only in
        /// this metastore variant.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() =>
                   new[] { FilterObjectTypeEnum.FilterObjectType.Table, FilterObjectTypeEnum.FilterObjectType.View,
                    FilterObjectTypeEnum.FilterObjectType.Procedure, FilterObjectTypeEnum.FilterObjectType.Package,
                    FilterObjectTypeEnum.FilterObjectType.Function };

        /// <summary>
        /// Array.Empty returns a shared zero-length array, so no filter kinds are offered at server
        /// level.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes() =>
            Array.Empty<FilterObjectTypeEnum.FilterObjectType>();

        /// <summary>
        /// Empty, so no filterable kind is excluded from object counting.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount() =>
            Array.Empty<FilterObjectTypeEnum.FilterObjectType>();

        /// <summary>
        /// Both arguments are inserted verbatim, so they must already be valid column expressions;
        /// for example ("OWNER", "NAME") gives OWNER || '.' || NAME, which evaluates per row to
        /// values such as HR.EMP.
        /// </summary>
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName) =>
            schemaFieldName + " || '.' || " + nameFieldName;

        /// <summary>
        /// tableAlias is placed directly before each column name with nothing in between, so pass
        /// it with its dot, for example "c." to get c.DATA_TYPE, or "" for bare columns. Character
        /// types give the length plus the unit from CHAR_USED, for example 20 with 'C' gives "20
        /// CHAR". NUMBER with a scale gives precision and scale, using 38 when precision is null,
        /// for example scale 2 gives "38, 2". Any other case yields NULL. The fragment ends with a
        /// space and names its column DATA_LENGTH.
        /// </summary>
        public string GetQueryForDataLength(string tableAlias) => $@"CASE
                WHEN {tableAlias}DATA_TYPE = 'VARCHAR2'
                        OR {tableAlias}DATA_TYPE = 'NVARCHAR2'
                        OR {tableAlias}DATA_TYPE = 'CHAR'
                        OR {tableAlias}DATA_TYPE = 'NCHAR' THEN
                  CASE
                  WHEN {tableAlias}CHAR_LENGTH IS NOT NULL THEN
                    TO_CHAR({tableAlias}CHAR_LENGTH) ||
                    (
                      CASE {tableAlias}CHAR_USED
                      WHEN 'B' THEN
                        ' BYTE'
                      WHEN 'C' THEN
                        ' CHAR'
                      ELSE
                        ''
                      END)
                  END
                WHEN {tableAlias}DATA_TYPE = 'NUMBER' THEN
                  CASE
                  WHEN {tableAlias}DATA_SCALE IS NOT NULL THEN
                    (
                      CASE
                      WHEN {tableAlias}DATA_PRECISION IS NULL THEN
                        '38'
                      ELSE
                        TO_CHAR({tableAlias}DATA_PRECISION)
                      END) || ', ' || TO_CHAR({tableAlias}DATA_SCALE)
                  END
                END DATA_LENGTH ";
    }
}
