/*
 * Maps each ObjectType value to its strings, storage table names, flags and support classes.
 * Nearly every member reads the per-type entry from ObjectTypesStrategy.ObjectTypes by key. The
 * readers fall into three groups: display strings, reverse lookups that turn a menu label, folder
 * name or type string back into a value, and filters that pick types by TableName or support
 * class. Several filters then join the TypeStrings into comma-separated, single-quoted lists.
 * Because nothing is cached, each call enumerates the entries again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Brivitro.Shared.ObjectTypesSupport;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Shared.Enums;

/// <summary>
/// Stateless helpers; all data comes from ObjectTypesStrategy.ObjectTypes or from literals in this
/// class.
/// </summary>
public static class SharedObjectTypeEnum
{
    /// <summary>
    /// Values run from 1 to 62 with no member at 0, so default(ObjectType) and any cast number
    /// outside that range are undefined. Several checks below reject such values with
    /// Enum.IsDefined.
    /// </summary>
    public enum ObjectType
    {
        Database = 1,
        Function = 2,
        Procedure = 3,
        Table = 4,
        View = 5,
        Structure = 6,
        Column = 7,
        [Obsolete("Migrated to domain's areas with AI")]
        Module = 8,
        Folder_Database = 9,
        Folder_Domains = 10,
        Folder_DataSources = 11,
        Folder_Glossaries = 12,
        Trigger = 13,
        Parameter = 14,
        Relation = 15,
        Key = 16,
        ColumnPK = 17,
        UnresolvedEntity = 18,
        Dependency = 19,
        Script = 20,
        Schema = 21,
        Glossary = 22,
        Term = 23,
        TermRelationship = 24,
        DataLink = 25,
        Erd = 26,
        Repository = 27,
        Report = 28,
        Dataset = 29,
        SqlQuery = 30,
        Lookup = 31,
        LookupValue = 32,
        Domain = 33,
        Area = 34,
        GraphNode = 35,
        GraphEdge = 36,
        SearchIndex = 37,
        Cube = 38,
        Dimension = 39,
        Entity = 40,
        Topic = 41,
        DataType = 42,
        Sequence = 43,
        AppList = 44,
        Form = 45,
        Source = 46,
        Destination = 47,
        SqlScript = 48,
        Package = 49,
        ETLProgram = 50,
        Program = 51,
        API = 52,
        Job = 53,
        Dashboard = 54,
        Visualization = 55,
        LinkedSource = 56,
        ColumnDataFlow = 57,
        PortalDashboard = 58,
        PortalDashboardVisualization = 59,
        PortalDashboardDataset = 60,
        DataChangeTracking = 61,
        Reporting = 62
    }

    public static string TypeToSingleObject(SharedObjectTypeEnum.ObjectType objectType)
    {
        // Names listed here get hand-written phrases. Every other value falls back to its enum
        // name in lower case, so Folder_Database gives "folder_database" and ColumnPK gives
        // "columnpk".
        return objectType switch
        {
            SharedObjectTypeEnum.ObjectType.API => "API",
            SharedObjectTypeEnum.ObjectType.AppList => "app list",
            SharedObjectTypeEnum.ObjectType.UnresolvedEntity => "unresolved entity",
            SharedObjectTypeEnum.ObjectType.Glossary => "glossary",
            SharedObjectTypeEnum.ObjectType.TermRelationship => "term relationship",
            SharedObjectTypeEnum.ObjectType.DataLink => "data link",
            SharedObjectTypeEnum.ObjectType.SqlQuery => "SQL query",
            SharedObjectTypeEnum.ObjectType.SqlScript => "SQL script",
            SharedObjectTypeEnum.ObjectType.LookupValue => "lookup value",
            SharedObjectTypeEnum.ObjectType.GraphNode => "graph node",
            SharedObjectTypeEnum.ObjectType.GraphEdge => "graph edge",
            SharedObjectTypeEnum.ObjectType.SearchIndex => "search index",
            SharedObjectTypeEnum.ObjectType.DataType => "data type",
            SharedObjectTypeEnum.ObjectType.ETLProgram => "ETL program",
            SharedObjectTypeEnum.ObjectType.Folder_DataSources => "data sources folder",
            SharedObjectTypeEnum.ObjectType.Folder_Domains => "domains folder",
            SharedObjectTypeEnum.ObjectType.Folder_Glossaries => "glossaries folder",
            SharedObjectTypeEnum.ObjectType.Term => "glossary entry",
            SharedObjectTypeEnum.ObjectType.LinkedSource => "linked source",
            SharedObjectTypeEnum.ObjectType.DataChangeTracking => "data change tracking",
            _ => objectType.ToString().ToLower()
        };
    }

    public static bool IsTypeName(string name)
    {
        // Null, empty and whitespace-only input is never a type name.
        if (string.IsNullOrWhiteSpace(name)) return false;
        string trimmedName = name.Trim();
        // The input matches either the phrase form from TypeToSingleObject or any entry's
        // MenuString, ignoring case. For example, " Glossary Entry " is trimmed and then equals
        // "glossary entry", the phrase for Term.
        foreach (var objectTypeName in GetObjectTypesNames())
        {
            // Blank names are skipped so that they can never equal the input.
            if (string.IsNullOrWhiteSpace(objectTypeName)) continue;
            if (trimmedName.Equals(objectTypeName, StringComparison.InvariantCultureIgnoreCase))
                return true;
        }

        foreach (var objectMenuStringTypeName in GetObjectMenuStringTypesNames())
        {
            if (string.IsNullOrWhiteSpace(objectMenuStringTypeName)) continue;
            if (trimmedName.Equals(objectMenuStringTypeName, StringComparison.InvariantCultureIgnoreCase))
                return true;
        }

        return false;
    }

    public static List<string> GetObjectTypesNames()
    {
        // Produces one phrase per entry in ObjectTypesStrategy.ObjectTypes, in that collection's
        // enumeration order, and builds the list again on each call.
        return ObjectTypesStrategy.ObjectTypes
            .Select(objectTypeKeyValuePair => TypeToSingleObject(objectTypeKeyValuePair.Key)).ToList();
    }

    public static List<string> GetObjectMenuStringTypesNames()
    {
        return ObjectTypesStrategy.ObjectTypes
            .Select(objectTypeKeyValuePair => objectTypeKeyValuePair.Value.MenuString).ToList();
    }

    public static IEnumerable<ObjectType> GetTypesStoredInTablesTable()
    {
        // The TableName comparison is exact and case-sensitive. The result is lazy, so the filter
        // runs again each time it is enumerated.
        return ObjectTypesStrategy.ObjectTypes.Where(x => x.Value.TableName == "tables").Select(x => x.Key);
    }

    public static IEnumerable<ObjectType> GetTypesStoredInDatabasesTable()
    {
        return ObjectTypesStrategy.ObjectTypes.Where(x => x.Value.TableName == "databases").Select(x => x.Key);
    }

    public static IEnumerable<ObjectType> GetTypesStoredInProceduresTable()
    {
        return ObjectTypesStrategy.ObjectTypes.Where(x => x.Value.TableName == "procedures").Select(x => x.Key);
    }

    public static IEnumerable<ObjectType> GetTypesStoredInReportsTable()
    {
        return ObjectTypesStrategy.ObjectTypes.Where(x => x.Value.TableName == "reports").Select(x => x.Key);
    }

    public static IEnumerable<ObjectType> GetTypesStoredInColumnsTable()
    {
        return ObjectTypesStrategy.ObjectTypes.Where(x => x.Value.TableName == "columns").Select(x => x.Key);
    }

    public static IEnumerable<ObjectType> GetCatalogsSupportedTypes()
    {
        // The result holds the "tables" types first and then the "columns" types.
        var tables = GetTypesStoredInTablesTable();
        var columns = GetTypesStoredInColumnsTable();
        return tables.Concat(columns);
    }

    public static string TypeToStringForFollowing(ObjectType? objectType)
    {
        // A null type goes through TypeToString, which returns null.
        if (!objectType.HasValue)
            return TypeToString(objectType);
        // StringForFollowing is used when it is set; otherwise the entry's TypeString is used.
        return ObjectTypesStrategy.ObjectTypes[objectType.Value].StringForFollowing ?? TypeToString(objectType);
    }

    public static string TypeToStringForNotifications(ObjectType? objectType)
    {
        // Parameter and Relation always use the plain TypeString, even if their entry defines
        // StringForFollowing. All other non-null types behave as in TypeToStringForFollowing.
        return objectType switch
        {
            null => TypeToString(objectType),
            ObjectType.Parameter => TypeToString(objectType),
            ObjectType.Relation => TypeToString(objectType),
            _ => ObjectTypesStrategy.ObjectTypes[objectType.Value].StringForFollowing ?? TypeToString(objectType)
        };
    }

    public static string TypeToString(ObjectType? objectType)
    {
        // Null in gives null out, and the other menu and short readers below follow the same rule.
        if (!objectType.HasValue)
            return null;
        return ObjectTypesStrategy.ObjectTypes[objectType.Value].TypeString;
    }

    public static string TypeToTextString(ObjectType? objectType)
    {
        // The objectType must map to a non-null TypeString, because Take and ToLower run on the
        // string directly. An empty string gives an empty result.
        var typeToString = TypeToString(objectType);
        // The first character keeps its case and the rest is lower-cased. For example, a
        // TypeString of "TABLE" gives "Table".
        return new string(typeToString.Take(1).ToArray()) +
               new string(typeToString.ToLower().Skip(1).ToArray());
    }

    public static string TypeToStringForMenu(ObjectType? objectType)
    {
        if (!objectType.HasValue)
            return null;
        return ObjectTypesStrategy.ObjectTypes[objectType.Value].MenuString;
    }

    public static string TypeToStringShort(ObjectType? objectType)
    {
        if (!objectType.HasValue)
            return null;
        return ObjectTypesStrategy.ObjectTypes[objectType.Value].ShortString;
    }

    public static string TypeToStringForSingle(ObjectType? objectType)
    {
        // A non-blank SingleString has priority over the rule derived from the menu string.
        if (objectType.HasValue && !string.IsNullOrWhiteSpace(ObjectTypesStrategy.ObjectTypes[objectType.Value].SingleString))
        {
            return ObjectTypesStrategy.ObjectTypes[objectType.Value].SingleString;
        }
        var typeToStringForMenu = TypeToStringForMenu(objectType);
        // A null type, or a null or empty menu string, gives an empty string rather than null.
        // Callers such as TypeToStringForSingleLower depend on this to call ToLower safely.
        if(string.IsNullOrEmpty(typeToStringForMenu))
            return string.Empty;
        // The last character of the menu string is dropped, treating the menu string as a plural.
        // For example, "Views" becomes "View".
        return typeToStringForMenu.Substring(0, typeToStringForMenu.Length - 1);
    }

    public static string TypeToStringForSingleLower(ObjectType? objectType)
    {
        // Never throws on null, because TypeToStringForSingle always returns a string, possibly
        // empty.
        return TypeToStringForSingle(objectType).ToLower();
    }

    public static string TypeToStringForSaveButton(ObjectType? objectType)
    {
        // Save-button text is the same lower-case singular label.
        return TypeToStringForSingleLower(objectType);
    }

    public static string TypeToStringLower(ObjectType? objectType)
    {
        // Unlike TypeToStringForSingle, this keeps the full menu string, which is usually plural,
        // and only lowers its case.
        var typeToStringForMenu = TypeToStringForMenu(objectType);
        if (string.IsNullOrEmpty(typeToStringForMenu))
            return string.Empty;
        return typeToStringForMenu.ToLower();
    }

    public static ObjectType? StringToTypeForMenu(string objectTypeName)
    {
        // The match is exact and case-sensitive. When nothing matches, FirstOrDefault returns a
        // default pair whose Value is null.
        var kvp = ObjectTypesStrategy.ObjectTypes.FirstOrDefault(x =>
            x.Value?.MenuString == objectTypeName);
        // Returns the ObjectType stored in the entry, not the dictionary key.
        if (kvp.Value != null)
            return kvp.Value.ObjectType;
        return null;
    }

    public static ObjectType? StringToType(string objectTypeString)
    {
        if (string.IsNullOrEmpty(objectTypeString))
            return null;

        // Any string containing "SQLSERVER" (case-sensitive) or exactly equal to "ORACLE" is
        // treated as a database. For example, "SQLSERVER_X" becomes "DATABASE", but "oracle" is
        // not rewritten. Lower-case "oracle" then reaches the switch as "ORACLE", which has no
        // arm, so it returns null unless some TypeString equals it.
        if (!string.IsNullOrEmpty(objectTypeString) && (objectTypeString.Contains("SQLSERVER") || objectTypeString == "ORACLE"))
            objectTypeString = "DATABASE";

        // The first lookup compares the input to each entry's TypeString, ignoring case. The alias
        // switch below is reached only when no entry matches.
        var kvp = ObjectTypesStrategy.ObjectTypes.FirstOrDefault(x =>
            string.Equals(x.Value?.TypeString, objectTypeString, StringComparison.OrdinalIgnoreCase));
        if (kvp.Value != null)
            return kvp.Value.ObjectType;

        // Aliases are compared after upper-casing. For example, "materialized view" becomes
        // "MATERIALIZED VIEW" and maps to View, while "csv" maps to Structure. Any string with no
        // arm gives null.
        return objectTypeString?.ToUpper() switch
        {
            "DATABASE" or "DOCUMENTATION" or "MANUAL" or "LOOKUP_DATABASE" => ObjectType.Database,
            "REPORTING" or "MANUAL_REPORTING" or "LOOKUP_REPORTING" => ObjectType.Reporting,
            "GRAPH_NODE_TABLE" => ObjectType.GraphNode,
            "GRAPH_EDGE_TABLE" => ObjectType.GraphEdge,
            "SEARCH_INDEX" => ObjectType.SearchIndex,
            "ENTITY" => ObjectType.Entity,
            "CUBE" => ObjectType.Cube,
            "DIMENSION" => ObjectType.Dimension,
            "HISTORY_TABLE" or "FOREIGN_TABLE" or "CUSTOM_OBJECT" or "OBJECT" or "STANDARD_OBJECT" or "EXTERNAL_OBJECT"
                or "FLAT_FILE" or "TABLE" or "EXTERNAL_TABLE" or "SYSTEM_VERSIONED_TABLE" or "FILE_TABLE"
                or "COLLECTION" => ObjectType.Table,
            "SNAPSHOT" or "EDITIONING_VIEW" or "EPHEMERAL" or "INDEXED_VIEW" or "VIEW" or "PROJECTION" or
                "MATERIALIZED VIEW" or "MATERIALIZED_VIEW" or "NAMED_QUERY" or "PERSPECTIVE" or "INCREMENTAL" =>
                ObjectType.View,
            "PACKAGE" => ObjectType.Package,
            "PIPELINE" or "ETL_PROGRAM" => ObjectType.ETLProgram,
            "PROGRAM" => ObjectType.Program,
            "CLR_PROCEDURE" or "PROCEDURE" or "EXTENDED_PROCEDURE" => ObjectType.Procedure,
            "FUNCTION" or "CLR_FUNCTION" => ObjectType.Function,
            "STRUCTURE" or "DIRECTORY" or "JSON" or "STAGE" or "DELIMITED_TEXT" or "AVRO_RECORD" or "EXCEL_TABLE"
                or "PARQUET" or "CSV" or "XML" or "ORC" or "CDM" => ObjectType.Structure,
            "MODULE" => ObjectType.Module,
            "UNRESOLVED_ENTITY" => ObjectType.UnresolvedEntity,
            "COLUMN" or "VISUAL" or "TABLE_COLUMN" or "SHEET" or "FIELD" or "CHART" => ObjectType.Column,
            "CONSTRAINT" => ObjectType.Key,
            "RELATION" => ObjectType.Relation,
            "RULE" or "TRIGGER" => ObjectType.Trigger,
            "PARAMETER" => ObjectType.Parameter,
            "GLOSSARY" => ObjectType.Glossary,
            "TERM" or "GLOSSARY_ENTRY" => ObjectType.Term,
            "ERD" => ObjectType.Erd,
            "DASHBOARD" => ObjectType.Dashboard,
            "REPORT" => ObjectType.Report,
            "DATASET" => ObjectType.Dataset,
            "SQL_QUERY" => ObjectType.SqlQuery,
            "LOOKUP" => ObjectType.Lookup,
            "LOOKUP_VALUE" => ObjectType.LookupValue,
            "VISUALIZATION" => ObjectType.Visualization,
            "PORTAL_DASHBOARD" => ObjectType.PortalDashboard,
            "PORTAL_DASHBOARD_VISUALIZATION" => ObjectType.PortalDashboardVisualization,
            "PORTAL_DASHBOARD_DATASET" => ObjectType.PortalDashboardDataset,
            "DATA_CHANGE_TRACKING" => ObjectType.DataChangeTracking,
            _ => null
        };
    }
    /// <summary>
    /// A missing IsFromDatabase flag counts as false.
    /// </summary>
    public static bool IsFromDatabase(ObjectType objectType)
    {
        return ObjectTypesStrategy.ObjectTypes[objectType].IsFromDatabase ?? false;
    }

    public static string GetKeyFieldName(ObjectType objectType)
    {
        return ObjectTypesStrategy.ObjectTypes[objectType].KeyFieldName;
    }

    public static int GetSortValue(ObjectType? objectType)
    {
        // This fixed array decides the order. The result is the 1-based position, so Database
        // gives 1, Module 2, Table 3 and Column 9. Because the argument is nullable, the
        // non-generic Array.IndexOf is used, and a null type finds no match.
        var index = Array.IndexOf
        (
            new[]
            {
                ObjectType.Database,
                ObjectType.Module, // can be hidden but sorting for saved options
                ObjectType.Table,
                ObjectType.View,
                ObjectType.Procedure,
                ObjectType.Function,
                ObjectType.Structure,
                ObjectType.Trigger,
                ObjectType.Column,
                ObjectType.Key,
                ObjectType.Relation,
                ObjectType.Parameter,
                ObjectType.SqlQuery,
                ObjectType.Dataset,
                ObjectType.Report,
                ObjectType.Lookup,
                ObjectType.LookupValue
            },
            objectType
        );
        // Null and any unlisted type, such as Glossary, sort last with int.MaxValue.
        if (index != -1)
            return index + 1;
        return int.MaxValue;
    }

    public static ObjectType[] GetTreeFoldersInOrder()
    {
        // Only entries that have a TreeOrderNumber are returned, in ascending order of that
        // number. The result is null only when ObjectTypesStrategy.ObjectTypes itself is null.
        return ObjectTypesStrategy.ObjectTypes?
            .Where(x => x.Value?.TreeOrderNumber != null)?
            .OrderBy(x => x.Value?.TreeOrderNumber)?
            .Select(x => x.Key)?
            .ToArray();
    }

    public static bool IsTermLinkable(ObjectType? objectType, bool alsoSubObjects = false)
    {
        // Column and Parameter return the caller's alsoSubObjects value without consulting their
        // entry's IsTermLinkable flag.
        if (objectType == ObjectType.Column || objectType == ObjectType.Parameter) return alsoSubObjects;
        // Null and undefined numeric values, such as (ObjectType)0, give false without indexing
        // the table. A missing flag also counts as false.
        if (objectType.HasValue && Enum.IsDefined(typeof(ObjectType), objectType.Value))
        {
            return ObjectTypesStrategy.ObjectTypes[objectType.Value].IsTermLinkable ?? false;
        }

        return false;
    }

    /// <summary>
    /// Only the two element types qualify, independent of any table data.
    /// </summary>
    public static bool IsElementTermLinkable(ObjectType? objectType)
    {
        return objectType == ObjectType.Column || objectType == ObjectType.Parameter;
    }

    public static bool IsRegularObject(ObjectType? objectType)
    {
        // Uses the same guards as IsTermLinkable: null, undefined values and a missing flag all
        // give false.
        if (objectType.HasValue && Enum.IsDefined(typeof(ObjectType), objectType.Value))
        {
            return ObjectTypesStrategy.ObjectTypes[objectType.Value].IsRegularObject ?? false;
        }

        return false;
    }

    public static bool IsTableLikeObject(ObjectType? objectType)
    {
        // The answer depends on the runtime class of the entry's support object. An 'is' test
        // against a null support object gives false.
        return objectType.HasValue && Enum.IsDefined(typeof(ObjectType), objectType.Value) &&
               ObjectTypesStrategy.ObjectTypes[objectType.Value].SharedObjectTypeSupport is
                   TableLikeObjectTypeSupportShared;
    }

    public static bool IsProcedureLikeObject(ObjectType? objectType)
    {
        return objectType.HasValue && Enum.IsDefined(typeof(ObjectType), objectType.Value) &&
               ObjectTypesStrategy.ObjectTypes[objectType.Value].SharedObjectTypeSupport is
                   ProcedureLikeObjectTypeSupportShared;
    }

    public static bool IsReportLikeObject(ObjectType? objectType)
    {
        return objectType.HasValue && Enum.IsDefined(typeof(ObjectType), objectType.Value) &&
               ObjectTypesStrategy.ObjectTypes[objectType.Value].SharedObjectTypeSupport is
                   ReportLikeObjectTypeSupportShared;
    }

    public static bool IsLinkableContainer(ObjectType? objectType)
    {
        // Unlike the 'is' checks above, this reads IsLinkableContainer directly from the support
        // object of a defined type.
        return objectType.HasValue && Enum.IsDefined(typeof(ObjectType), objectType.Value) &&
               ObjectTypesStrategy.ObjectTypes[objectType.Value].SharedObjectTypeSupport.IsLinkableContainer;
    }

    public static bool IsContainer(ObjectType? objectType)
    {
        return objectType.HasValue && Enum.IsDefined(typeof(ObjectType), objectType.Value) &&
               ObjectTypesStrategy.ObjectTypes[objectType.Value].SharedObjectTypeSupport.IsContainer;
    }

    public static string GetListOfTypesStoredInProceduresTable()
    {
        // Builds a list such as 'A', 'B', 'C' from the TypeStrings. Only the first item lacks the
        // leading comma, and no matching types gives an empty string.
        var result = new StringBuilder();
        foreach (ObjectType type in GetTypesStoredInProceduresTable())
        {
            result.Append(result.Length == 0
                ? $"'{TypeToString(type)}'"
                : $", '{TypeToString(type)}'");
        }

        return result.ToString();
    }

    public static string GetListOfTypesStoredInTablesTable()
    {
        var result = new StringBuilder();
        foreach (ObjectType type in GetTypesStoredInTablesTable())
        {
            result.Append(result.Length == 0
                ? $"'{TypeToString(type)}'"
                : $", '{TypeToString(type)}'");
        }

        return result.ToString();
    }

    public static string GetListOfTypesStoredInReportsTable()
    {
        var result = new StringBuilder();
        foreach (ObjectType type in GetTypesStoredInReportsTable())
        {
            result.Append(result.Length == 0
                ? $"'{TypeToString(type)}'"
                : $", '{TypeToString(type)}'");
        }

        return result.ToString();
    }

    public static string GetListOfReportTypesStoredInTablesTable()
    {
        var result = new StringBuilder();
        // Keeps only the "tables" types that are report-like, plus Dataset, in the enumeration
        // order of GetTypesStoredInTablesTable.
        foreach (ObjectType type in GetTypesStoredInTablesTable()
                     .Where(x => IsReportLikeObject(x) || x == ObjectType.Dataset))
        {
            result.Append(result.Length == 0
                ? $"'{TypeToString(type)}'"
                : $", '{TypeToString(type)}'");
        }

        return result.ToString();
    }

    public static string GetListOfDatabaseTypesStoredInDatabasesTable()
    {
        var result = new StringBuilder();
        foreach (ObjectType type in GetTypesStoredInDatabasesTable())
        {
            result.Append(result.Length == 0
                ? $"'{TypeToString(type)}'"
                : $", '{TypeToString(type)}'");
        }

        return result.ToString();
    }

    public static bool IsFolder(ObjectType? objectType)
    {
        // Null is not a folder. Unlike the checks above, a non-null value is looked up without an
        // Enum.IsDefined guard.
        return objectType.HasValue && ObjectTypesStrategy.ObjectTypes[objectType.Value].IsFolder;
    }

    public static ObjectType? FolderNameToType(string folderName)
    {
        // Enum values are tried in numeric order, and the first whose menu string equals
        // folderName exactly wins. A null folderName therefore matches the first type whose
        // MenuString is null.
        foreach (var objectType in Enum.GetValues(typeof(ObjectType)))
        {
            if (folderName == TypeToStringForMenu((ObjectType)objectType))
            {
                return (SharedObjectTypeEnum.ObjectType)objectType;
            }
        }

        return null;
    }

    public static IEnumerable<string> GetListOfLinkElementTypes(string objectTypeString)
    {
        // This is an iterator, so parsing happens only when the sequence is enumerated. An
        // unparsable or unsupported string yields nothing.
        var type = StringToType(objectTypeString);
        // The branches are checked in order and only the first matching kind contributes.
        // Table-like types yield Column, procedure-like types yield Parameter, and report-like
        // types yield Parameter and then Column.
        if (IsTableLikeObject(type))
        {
            yield return TypeToString(ObjectType.Column);
        }
        else if (IsProcedureLikeObject(type))
        {
            yield return TypeToString(ObjectType.Parameter);
        }
        else if (IsReportLikeObject(type))
        {
            yield return TypeToString(ObjectType.Parameter);
            yield return TypeToString(ObjectType.Column);
        }
    }

    public static string GetListOfTypesStoredInTablesTableWithDependencySupport()
    {
        var result = new StringBuilder();
        foreach (ObjectType type in GetTypesStoredInTablesTable())
        {
            // Only "tables" types whose shared support reports HasDependencies are added. The list
            // format is the same as in GetListOfTypesStoredInProceduresTable.
            if (ObjectTypeSupportHelper.GetSharedSupport(type).HasDependencies)
            {
                result.Append(result.Length == 0
                    ? $"'{TypeToString(type)}'"
                    : $", '{TypeToString(type)}'");
            }
        }

        return result.ToString();
    }

    public static string GetListOfTypesStoredInProceduresTableWithDependencySupport()
    {
        var result = new StringBuilder();
        foreach (ObjectType type in GetTypesStoredInProceduresTable())
        {
            if (ObjectTypeSupportHelper.GetSharedSupport(type).HasDependencies)
            {
                result.Append(result.Length == 0
                    ? $"'{TypeToString(type)}'"
                    : $", '{TypeToString(type)}'");
            }
        }

        return result.ToString();
    }

    public static string TypeTableName(ObjectType? objectType)
    {
        if (!objectType.HasValue)
            return null;
        // Reads TableName through ObjectTypeSupportHelper rather than directly from the
        // ObjectTypes entry.
        return ObjectTypeSupportHelper.GetSharedSupport(objectType.Value).TableName;
    }

    public static IEnumerable<ObjectType> GetTypesWithDependencySupport()
    {
        // Both sequences are lazy, and the result lists the qualifying "tables" types before the
        // "procedures" types.
        var tables = GetTypesStoredInTablesTable()
            .Where(x => ObjectTypeSupportHelper.GetSharedSupport(x).HasDependencies);
        var procedures = GetTypesStoredInProceduresTable()
            .Where(x => ObjectTypeSupportHelper.GetSharedSupport(x).HasDependencies);
        return tables.Concat(procedures);
    }

    public static bool IsObjectParsable(ObjectType? objectType)
    {
        // Null and undefined values are not parsable. Otherwise the entry's IsParsable flag
        // decides.
        return objectType.HasValue && Enum.IsDefined(typeof(ObjectType), objectType.Value) &&
               ObjectTypesStrategy.ObjectTypes[objectType.Value].IsParsable;
    }
}

/// <summary>
/// Lets callers write objectType.TypeToString() for SharedObjectTypeEnum.TypeToString(objectType).
/// </summary>
public static class SharedObjectTypeEnumExtensions
{
    /// <summary>
    /// The non-nullable value is converted to ObjectType?, so the null branch of TypeToString is
    /// never taken here.
    /// </summary>
    public static string TypeToString(this SharedObjectTypeEnum.ObjectType objectType)
        => SharedObjectTypeEnum.TypeToString(objectType);
}
