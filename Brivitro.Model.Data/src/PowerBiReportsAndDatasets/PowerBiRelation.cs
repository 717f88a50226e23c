/*
 * Describes one relation between a foreign-key column and the column it references, keeping the
 * database, table, column and an integer type for each side, plus a name built from both ends.
 */
namespace Brivitro.Model.Data.PowerBiReportsAndDatasets;

public class PowerBiRelation
{
    /// <summary>
    /// Both schema names start empty and are not touched by the constructor, so callers set them
    /// afterwards.
    /// </summary>
    public string FkTableSchema { get; set; } = string.Empty;
    public string RefTableSchema { get; set; } = string.Empty;

    public PowerBiRelation(string fkTableDatabaseName, string fkTable, string fkColumn, int fkType, string refTableDatabaseName,
        string refTable, string refColumn, int refType)
    {
        RefTableName = refTable;
        // Joins both ends into one name, e.g. Sales, CustomerId, Customer and Id give
        // Sales.CustomerId_Customer.Id.
        Name = fkTable + "." + fkColumn + "_" + refTable + "." + refColumn;
        FkTableDatabaseName = fkTableDatabaseName;
        FkTableName = fkTable;
        FkColumn = fkColumn;
        FkType = fkType;
        RefTableDatabaseName = refTableDatabaseName;
        RefTableName = refTable;
        RefColumn = refColumn;
        RefType = refType;
    }

    public string Name { get; set; }
    public string FkTableDatabaseName { get; set; }
    public string FkTableName { get; set; }
    public string FkColumn { get; set; }
    public int FkType { get; set; }
    public string RefTableDatabaseName { get; set; }
    public string RefTableName { get; set; }
    public string RefColumn { get; set; }
    public int RefType { get; set; }
}
