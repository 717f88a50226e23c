/*
 * Record for an object shown in a term tooltip, including an icon id.
 */
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.Tooltips.Models;

public record TermTooltipObjectReference(
  int Id, string DisplayName, ValueNameDTO Type, ValueNameDTO? SubType, int IconId);
