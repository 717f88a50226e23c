/*
 * Carries the numeric id of the domain whose tooltip is requested through the mediator query
 * pipeline.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Tooltips.Queries.GetDomainTooltip
{
    public record GetDomainTooltipQuery(int ObjectId) : IQueryRequest<GetDomainTooltipQueryResponse>;
}
