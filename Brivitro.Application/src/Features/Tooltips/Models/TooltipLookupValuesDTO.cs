/*
 * Tooltip lookup values paired with a separately supplied total count.
 */
namespace Brivitro.Application.Features.Tooltips.Models;

public record TooltipLookupValuesDTO(int TotalCount, IList<TooltipLookupValue> Values);
