/*
 * Query record asking for the tables entity tooltip identified by ObjectId.
 */
using Brivitro.Application.Common.Interfaces.Mediator;

namespace Brivitro.Application.Features.Tooltips.Queries.GetTablesEntityTooltip;

public record GetTablesEntityTooltipQuery(int ObjectId): IQueryRequest<GetTablesEntityTooltipQueryResponse>;
