/*
 * Immutable description of a column that links to a lookup: the documentation it belongs to, the
 * column itself and the table-like object that owns it. The public constructors all fill the
 * shared fields through the private one. They differ only in where the owning object's data comes
 * from: passed in ready-made, taken from a LinkedColumnObject, or built from loose strings.
 */
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Lookups;

public class LinkingObjectInfo
{
    private readonly int? databaseId;
    private readonly string databaseName;
    private readonly int columnId;
    private readonly string columnName;
    private readonly TableSimpleData? tableSimpleData;
    public int? DatabaseId => databaseId;

    public string DatabaseName => databaseName;

    public int ColumnId => columnId;

    public string ColumnName => columnName;

    public TableSimpleData TableSimpleData => tableSimpleData;
    
    /// <param name="databaseId">Id of database documentation</param>
    /// <param name="databaseName">Name of database documentation</param>
    /// <param name="columnId">Id of linked object</param>
    /// <param name="columnName">Name of linked object</param>
    private LinkingObjectInfo(int? databaseId, string databaseName, int columnId, string columnName)
    {
        this.databaseId = databaseId;
        this.databaseName = databaseName;
        this.columnId = columnId;
        this.columnName = columnName;
    }

    public LinkingObjectInfo(int? databaseId, string databaseName, int columnId, string columnName, TableSimpleData? tableSimpleData) : this(databaseId, databaseName, columnId, columnName)
    {
        this.tableSimpleData = tableSimpleData;
    }

    /// <summary>
    /// Requires ElementId to have a value; ContainerId and DocumentationOfLinkedObject supply the
    /// documentation id and name.
    /// </summary>
    public LinkingObjectInfo(LinkedColumnObject column): this(column.ContainerId, column.DocumentationOfLinkedObject, column.ElementId.Value, column.ElementName)
    {
        // An object type string that StringToType cannot map falls back to Table, and the subtype
        // is then parsed against that fallback type.
        var objectType = SharedObjectTypeEnum.StringToType(column.ObjectType).GetValueOrDefault(SharedObjectTypeEnum.ObjectType.Table);
        var objectSubtype = SharedObjectSubtypeEnum.StringToType(objectType, column.ObjectSubtype);
        tableSimpleData = new TableSimpleData(column.ObjectId, column.ObjectName, column.ObjectTitle, column.ObjectSchema, objectType, objectSubtype);
    }

    public LinkingObjectInfo(int? databaseId, string databaseName, int objectId, string objectName, string objectTitle, string objectSchema, string objectType, string objectSubtype, int columnId, string columnName) : this(databaseId, databaseName, columnId, columnName)
    {
        // Same fallback as the LinkedColumnObject constructor: an unrecognized objectType is
        // treated as Table.
        var type = SharedObjectTypeEnum.StringToType(objectType).GetValueOrDefault(SharedObjectTypeEnum.ObjectType.Table);
        var subtype = SharedObjectSubtypeEnum.StringToType(type, objectSubtype);
        tableSimpleData = new TableSimpleData(objectId, objectName, objectTitle, objectSchema, type, subtype);
    }
}
