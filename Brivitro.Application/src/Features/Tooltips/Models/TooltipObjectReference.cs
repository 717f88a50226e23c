/*
 * Reference to an object in a tooltip; SubType defaults to null when omitted.
 */
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.Tooltips.Models;

public record TooltipObjectReference(int Id, string DisplayName, ValueNameDTO Type, ValueNameDTO? SubType = null);
