/*
 * Request record carrying one integer object id, answered through the mediator with a
 * GetProcedureTooltipQueryResponse.
 */
using Brivitro.Application.Common.Interfaces.Mediator;

namespace Brivitro.Application.Features.Tooltips.Queries.GetProcedureTooltip;

public record GetProcedureTooltipQuery(int ObjectId) : IQueryRequest<GetProcedureTooltipQueryResponse>;
