/*
 * Column tooltip payload: the basic tooltip fields from the base class, plus the required parent
 * container, its database as DataSource, and the column's Source.
 */
using Brivitro.Application.Features.Columns.Models;
using Brivitro.Application.Features.Tooltips.Models;

namespace Brivitro.Application.Features.Tooltips.Queries.GetColumnTooltip;

public class GetColumnTooltipQueryResponse : GetBasicTooltipResponse
{
    public required TooltipObjectReference Parent { get; init; }

    public required TooltipObjectReference DataSource { get; init; }

    public required string Source { get; init; }
}
