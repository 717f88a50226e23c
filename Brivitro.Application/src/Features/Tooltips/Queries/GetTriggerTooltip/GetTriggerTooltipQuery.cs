/*
 * Query record carrying an object id, sent through the mediator to get a trigger tooltip response.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.Tooltips.Queries.GetTriggerTooltip;

public record GetTriggerTooltipQuery(int ObjectId) : IQueryRequest<GetTriggerTooltipQueryResponse>;
