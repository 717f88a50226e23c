/*
 * One init-only distribution entry with counts, a percentage, a label and an optional colour code.
 */
namespace Brivitro.Repository.Services.Features.Profiling.DTO;

public class DistributionItemDTO
{
    public long? Total { get; init; }
    public long? Count { get; init; }
    public decimal? Percentage { get; init; }
    public string? ColorCode { get; init; }
    public string Label { get; init; }
}
