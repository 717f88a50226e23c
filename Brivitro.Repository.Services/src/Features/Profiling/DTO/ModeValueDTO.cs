/*
 * A top-value item with an added percentage, which stays null until it is set.
 */
namespace Brivitro.Repository.Services.Features.Profiling.DTO;

public class ModeValueDTO : TopValueListItemDTO
{
    public ModeValueDTO(long? rowCount, string value) : base(rowCount, value)
    {
    }

    public decimal? Percentage { get; set; }
}
