/*
 * Carries the id of the parameter whose tooltip is requested and names
 * GetParameterTooltipQueryResponse as its answer.
 */
using Brivitro.Application.Common.Interfaces.Mediator;

namespace Brivitro.Application.Features.Tooltips.Queries.GetParameterTooltip
{
    public record GetParameterTooltipQuery(int ObjectId) : IQueryRequest<GetParameterTooltipQueryResponse>;
}
