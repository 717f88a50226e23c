/*
 * Abstract base with the fields tooltip responses share; all but SubType must be set in the object
 * initializer.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;

namespace Brivitro.Application.Features.Tooltips.Models;

public abstract class GetBasicTooltipResponse
{
  public required string DisplayName { get; init; }
  public required string Description { get; init; }
  public required IEnumerable<BadgeTooltipItemDTO> Badges { get; init; }
  public required ValueNameDTO Type { get; init; }
  public ValueNameDTO? SubType { get; init; }
}
