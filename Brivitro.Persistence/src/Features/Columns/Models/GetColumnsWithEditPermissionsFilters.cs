/*
 * Filter input for the edit-permission column search: an optional database id, table and column
 * name pairs matched case-insensitively, and a row cap.
 */
namespace Brivitro.Persistence.Features.Columns.Models;

public class GetColumnsWithEditPermissionsFilters
{
    public int? DatabaseId { get; init; }
    public IList<ColumnAndTableName> ColumnAndTableNames { get; init; }

    /// <summary>
    /// Caps the number of returned rows; 20 when the caller sets nothing.
    /// </summary>
    public int TakeSize { get; init; } = 20;
}

public class ColumnAndTableName
{
    public string TableName {  get; init; }
    public string ColumnName {  get; init; }
}
