/*
 * The plain fields of a column, which ExtendedSimpleColumnDTO extends with its default, path,
 * description and display name.
 */
namespace Brivitro.CommonModels.Models.Features.Columns;

public class SimpleColumnDTO
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string Title { get; set; }
    public string DataType { get; set; }
    public string SubType { get; set; }
    public string Source { get; set; }
    public string Status { get; set; }
    public bool? IsIdentity { get; set; }
    public bool? IsNullable { get; set; }
}
