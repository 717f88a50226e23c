/*
 * Supplies the fixed Oracle settings and SQL fragments that the shared layer reads through
 * IDatabaseSupportShared, on top of DatabaseSupportSharedBase. No member stores anything, so an
 * instance holds no state and its members can be read in any order. The two string methods return
 * pieces of Oracle SQL that a caller embeds in a larger query, and they paste their arguments in
 * unchanged.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class OracleSupport : DatabaseSupportSharedBase, Interfaces.IDatabaseSupportShared
    {
        #region Properties
        /// <summary>
        /// The port is returned as text, so callers that need a number must parse it.
        /// </summary>
        public string DefaultConnectionPort => "1521";
        public virtual string FriendlyDisplayName => "Oracle";
        public virtual Enums.SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => Enums.SharedDatabaseTypeEnum.DatabaseType.Oracle;
        public virtual Enums.SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => Enums.SharedDatabaseClassEnum.DatabaseClass.Database;
        public virtual string TypeValue => "ORACLE";
        /// <summary>
        /// A new list is built on every read, so a caller that adds or removes folders changes only
        /// its own copy.
        /// </summary>
        public List<Enums.SharedImportFolderEnum.ImportFolder> ImportFolders =>
            new()
            {
                Enums.SharedImportFolderEnum.ImportFolder.Databases,
                Enums.SharedImportFolderEnum.ImportFolder.AWS
            };
        public virtual string DocumentationLink => "https://docs.example/docs/oracle-connection-requirements?utm_source=App&utm_medium=App";
        public bool HasParentObjects => false;
        public bool CanShowObjectCounter => true;
        public virtual bool HasEnabledProfiling => true;
        public virtual bool SupportsDataQuality { get => true; }
        public Parsers.Domain.SqlLanguage? SqlDialect
        {
            get
            {
                return Parsers.Domain.SqlLanguage.Oracle;
            }
        }
        /// <summary>
        /// Overrides the base class default with true, while the other members implement the
        /// interface directly.
        /// </summary>
        public override bool HasImportUsingCustomFields => true;

        #endregion

        #region Methods
        public virtual Enums.FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
        {
            // Builds a new array on every call, so callers may reorder or overwrite it without
            // affecting later results.
            return new[] { Enums.FilterObjectTypeEnum.FilterObjectType.Table,
                Enums.FilterObjectTypeEnum.FilterObjectType.View,
                Enums.FilterObjectTypeEnum.FilterObjectType.Procedure,
                Enums.FilterObjectTypeEnum.FilterObjectType.Package,
                Enums.FilterObjectTypeEnum.FilterObjectType.Function,
                Enums.FilterObjectTypeEnum.FilterObjectType.Sequence,
                Enums.FilterObjectTypeEnum.FilterObjectType.Job};
        }
        public Enums.FilterObjectTypeEnum.FilterObjectType[] GetServerLevelFilterObjectTypes()
        {
            return Array.Empty<Enums.FilterObjectTypeEnum.FilterObjectType>();
        }
        public Enums.FilterObjectTypeEnum.FilterObjectType[] GetFilterTypesNotSupportedForCount()
        {
            return Array.Empty<Enums.FilterObjectTypeEnum.FilterObjectType>();
        }
        public string GetFilterRuleConcatenation(string schemaFieldName, string nameFieldName)
        {
            // Returns an expression, not a value: with "OWNER" and "NAME" the result is OWNER ||
            // '.' || NAME, which Oracle evaluates to text such as HR.EMPLOYEES.
            return schemaFieldName + " || '.' || " + nameFieldName;
        }
        public string GetQueryForDataLength(string tableAlias)
        {
            // The alias is placed directly before each column name, so pass it with its dot, such
            // as "c.", or pass "" for none. Traced: VARCHAR2 with CHAR_LENGTH 50 and CHAR_USED 'C'
            // gives '50 CHAR'. NUMBER with a null precision and scale 2 gives '38, 2', and
            // NUMBER(10,2) gives '10, 2'. Any other type, a null length or a null scale matches no
            // branch, and because no CASE has an ELSE, DATA_LENGTH is NULL.
            return @$"CASE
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
        #endregion
    }
}
