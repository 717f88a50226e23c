/*
 * Flat, init-only projection of a column paired with its parent object. It carries the column's
 * name, title, type, status, source and data type beside the parent's matching fields, plus data
 * source and schema display settings. The edit-permission filter query projects into this shape,
 * matches ParentName and ColumnName against requested pairs, and orders by
 * ColumnDisplayNameFilter.
 */
namespace Brivitro.Persistence.Features.Columns.Models;

public class ColumnWithParentRaw
{
    public int ColumnId { get; init; }
    public string ColumnName { get; init; }
    public string ColumnTitle { get; init; }
    public string ColumnType { get; init; }
    public string ColumnSubType { get; init; }
    public string ColumnStatus { get; init; }
    public string ColumnSource { get; init; }
    public string ColumnDisplayNameFilter { get; init; }
    public bool ColumnIsPrimaryKey { get; init; }
    public string ColumnDataType { get; init; }
    public int ParentId { get; init; }
    public string ParentType { get; init; }
    public string ParentSubType { get; init; }
    public string ParentName { get; init; }
    public string ParentTitle { get; init; }
    public string ParentStatus { get; init; }
    public string ParentSource { get; init; }
    public string ParentDisplayNameFilter { get; init; }
    public int DataSourceId { get; init; }
    public string Schema { get; init; }
    public bool ShowSchema { get; init; }
    public bool ShowSchemaOverride { get; init; }
}
