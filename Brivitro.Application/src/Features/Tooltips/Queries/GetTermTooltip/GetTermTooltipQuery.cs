/*
 * Query record asking for the glossary term tooltip identified by ObjectId.
 */
using Brivitro.Application.Common.Interfaces.Mediator;

namespace Brivitro.Application.Features.Tooltips.Queries.GetTermTooltip;

public record GetTermTooltipQuery(int ObjectId) : IQueryRequest<GetTermTooltipQueryResponse>;
