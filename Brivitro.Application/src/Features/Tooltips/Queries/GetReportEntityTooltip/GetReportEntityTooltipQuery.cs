/*
 * Request record carrying one integer object id, answered through the mediator with a
 * GetReportEntityTooltipQueryResponse.
 */
using Brivitro.Application.Common.Interfaces.Mediator;

namespace Brivitro.Application.Features.Tooltips.Queries.GetReportEntityTooltip;

public record GetReportEntityTooltipQuery(int ObjectId) : IQueryRequest<GetReportEntityTooltipQueryResponse>;
