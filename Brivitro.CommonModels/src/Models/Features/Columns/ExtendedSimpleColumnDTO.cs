namespace Brivitro.CommonModels.Models.Features.Columns;

/// <summary>
/// A column with its default, path, description and display name.
/// </summary>
public class ExtendedSimpleColumnDTO : SimpleColumnDTO
{
    public string ComputedDefault { get; set; }
    public string Path { get; set; }
    public string Description { get; set; }
    public string DisplayName { get; set; }
}
