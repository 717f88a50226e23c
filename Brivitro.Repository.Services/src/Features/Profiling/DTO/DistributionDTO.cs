/*
 * Init-only distribution result: rows keyed by string, a label, a total and two display flags.
 */
namespace Brivitro.Repository.Services.Features.Profiling.DTO;

public class DistributionDTO
{
    public Dictionary<string, DistributionItemDTO> Rows { get; init; }
    public string Label { get; init; }
    public long? Total { get; init; }
    public bool HasNullOrEmptyValues { get; init; }
    public bool DisplayChart { get; init; }
}
