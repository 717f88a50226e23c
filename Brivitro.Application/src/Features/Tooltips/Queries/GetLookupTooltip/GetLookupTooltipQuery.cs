/*
 * Query carrying the id of a lookup whose tooltip is requested.
 */
using Brivitro.Application.Common.Interfaces.Mediator;

namespace Brivitro.Application.Features.Tooltips.Queries.GetLookupTooltip;

public record GetLookupTooltipQuery(int ObjectId) : IQueryRequest<GetLookupTooltipQueryResponse>;
