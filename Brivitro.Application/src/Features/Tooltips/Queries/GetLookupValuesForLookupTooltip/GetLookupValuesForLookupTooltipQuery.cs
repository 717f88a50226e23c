/*
 * Query asking for a count and short sample of one lookup's values, returned as
 * TooltipLookupValuesDTO.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Tooltips.Models;

namespace Brivitro.Application.Features.Tooltips.Queries.GetLookupValuesForLookupTooltip;

public record GetLookupValuesForLookupTooltipQuery(int LookupId) : IQueryRequest<TooltipLookupValuesDTO>;
