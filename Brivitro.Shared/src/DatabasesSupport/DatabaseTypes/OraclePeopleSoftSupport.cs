/*
 * Describes the Oracle PeopleSoft source type to shared code, with Oracle as its SQL dialect. It
 * builds Oracle SQL fragments that callers place inside metadata queries:
 * GetFilterRuleConcatenation joins the schema and name fields with ||, and GetQueryForDataLength
 * turns column type metadata into a readable length string. Neither method keeps any state.
 */
using Brivitro.Shared.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using System.Collections.Generic;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes;

internal class OraclePeopleSoftSupport : DatabaseSupportSharedBase, IDatabaseSupportShared
{
    public string DefaultConnectionPort => "1521";
    public string FriendlyDisplayName => "Oracle PeopleSoft";
    public SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType => SharedDatabaseTypeEnum.DatabaseType.OraclePeopleSoft;
    public SharedDatabaseClassEnum.DatabaseClass SupportedDatabaseClass => SharedDatabaseClassEnum.DatabaseClass.Database;
    public string TypeValue => "ORACLE_PEOPLESOFT";
    public List<SharedImportFolderEnum.ImportFolder> ImportFolders => [SharedImportFolderEnum.ImportFolder.Databases, SharedImportFolderEnum.ImportFolder.Applications];
    public string DocumentationLink => "https://brivitro.com/docs/oracle-peoplesoft?utm_source=App&utm_medium=App";
    public bool HasParentObjects => false;
    public bool CanShowObjectCounter => true;
    public bool HasEnabledProfiling => false;
    public bool SupportsDataQuality => false;
    /// <summary>
    /// Overrides the base class value with true, which enables import through custom fields for
    /// this type.
    /// </summary>
    public override bool HasImportUsingCustomFields => true;
    public SqlLanguage? SqlDialect => SqlLanguage.Oracle;

    /// <summary>
    /// Virtual so a subclass can change the eight filterable types, which include scripts and jobs
    /// as well as the usual schema objects.
    /// </summary>
    public virtual FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes()
    {
        return
        [
            FilterObjectTypeEnum.FilterObjectType.Table,
            FilterObjectTypeEnum.FilterObjectType.View,
            FilterObjectTypeEnum.FilterObjectType.Script,
            FilterObjectTypeEnum.FilterObjectType.Procedure,
            FilterObjectTypeEnum.FilterObjectType.Package,
            FilterObjectTypeEnum.FilterObjectType.Function,
            FilterObjectTypeEnum.FilterObjectType.Sequence,
            FilterObjectTypeEnum.FilterObjectType.Job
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
        // Uses Oracle's || operator; "o.OWNER" and "o.OBJECT_NAME" give o.OWNER || '.' ||
        // o.OBJECT_NAME, and the inputs are inserted without quoting.
        return schemaFieldName + " || '.' || " + nameFieldName;
    }


    public string GetQueryForDataLength(string tableAlias)
    {
        // The alias is joined directly onto each column name, so pass it with its trailing dot
        // ("c." gives c.DATA_TYPE) or pass an empty string for bare columns. For character types
        // the CASE gives text such as "20 CHAR": CHAR_USED 'B' adds BYTE, 'C' adds CHAR, and any
        // other value adds nothing. For NUMBER it gives "10, 2", showing precision as 38 when it
        // is null. A null CHAR_LENGTH or DATA_SCALE, or any other type, yields NULL. The
        // expression is aliased DATA_LENGTH and ends with a space.
        return $@"CASE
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
