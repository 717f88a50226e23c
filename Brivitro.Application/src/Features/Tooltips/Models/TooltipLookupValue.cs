/*
 * One tooltip lookup value; title and description may be null.
 */
namespace Brivitro.Application.Features.Tooltips.Models;

public record TooltipLookupValue(string Value, string? Title, string? Description);
