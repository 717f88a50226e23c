/*
 * Query carrying the id of a glossary whose tooltip is requested.
 */
using Brivitro.Application.Common.Interfaces.Mediator;

namespace Brivitro.Application.Features.Tooltips.Queries.GetGlossaryTooltip;

public record GetGlossaryTooltipQuery(int ObjectId) : IQueryRequest<GetGlossaryTooltipQueryResponse>;
