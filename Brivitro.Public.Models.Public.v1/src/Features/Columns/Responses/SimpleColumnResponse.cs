/*
 * Describes a column with optional links to a table, report, lookup and parent, plus path, name,
 * title and properties.
 */
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Public.Models.Public.v1.Features.Columns.Responses;

public class SimpleColumnResponse
{
    public int Id { get; init; }
    public int? TableId { get; init; }
    public int? ReportId { get; init; }
    /// <summary>
    /// Unlike the other members, LookupId has a public setter, so it can still be assigned after
    /// the object is initialized.
    /// </summary>
    public int? LookupId { get; set; }
    public int? ParentId { get; init; }
    public string? Path { get; init; }
    public string? Name { get; init; }
    public string? Title { get; init; }
    public ColumnProperties? Properties { get; init; }
}
