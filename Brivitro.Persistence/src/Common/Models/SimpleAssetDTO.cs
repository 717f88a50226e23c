/*
 * Carries an asset's identity and descriptive text as init-only properties, fixed once an
 * initializer sets them; only IconId is nullable.
 */
namespace Brivitro.Persistence.Common.Models;

public class SimpleAssetDTO
{
    public int Id { get; init; }
    public int? IconId { get; init; }
    public string DisplayName { get; init; }
    public string Name { get; init; }
    public string Title { get; init; }
    public string Type { get; init; }
    public string SubType { get; init; }
    public string Source { get; init; }
    public string Status { get; init; }
}
