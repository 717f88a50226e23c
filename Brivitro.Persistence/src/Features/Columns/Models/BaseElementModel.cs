namespace Brivitro.Persistence.Features.Columns.Models;

/// <summary>
/// A column as an element of its table or report, without parent data.
/// </summary>
public class BaseElementModel
{
    public int Id { get; init; }
    public string Name { get; init; }
    public string Title { get; init; }
    public string DataType { get; init; }
    public string SubType { get; init; }
    public string Source { get; init; }
    public string Status { get; init; }
    public bool IsIdentity { get; init; }
    public bool? IsNullable { get; init; }
}
