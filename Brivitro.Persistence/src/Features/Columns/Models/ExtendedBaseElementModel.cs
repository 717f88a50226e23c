namespace Brivitro.Persistence.Features.Columns.Models;

/// <summary>
/// A column element with its path, description, default value and the text lists filter it by.
/// </summary>
public class ExtendedBaseElementModel : BaseElementModel
{
    public string Path { get; init; }
    public string Description { get; init; }
    public string ComputedDefault { get; init; }
    public string DisplayNameFilter { get; init; }
}
