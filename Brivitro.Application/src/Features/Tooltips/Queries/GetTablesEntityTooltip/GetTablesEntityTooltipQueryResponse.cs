/*
 * Table tooltip response that adds a required data source reference and a source string to the
 * basic tooltip fields.
 */
using Brivitro.Application.Features.Tooltips.Models;

namespace Brivitro.Application.Features.Tooltips.Queries.GetTablesEntityTooltip;

public class GetTablesEntityTooltipQueryResponse : GetBasicTooltipResponse
{
    public required TooltipObjectReference DataSource { get; init; }
    public required string Source { get; init; }
}
