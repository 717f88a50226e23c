/*
 * Pairs a workflow status id and display name with a count.
 */
namespace Brivitro.Persistence.Features.Workflows.Models;

public sealed class GetAssetsInStatusCountResponse
{
    public int StatusId { get; init; }
    public string DisplayName { get; init; }
    public int Count { get; init; }
}
