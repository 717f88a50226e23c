/*
 * Adds three fields to the basic tooltip: the owning procedure, that procedure's database, and the
 * parameter's Source text.
 */
using Brivitro.Application.Features.Tooltips.Models;

namespace Brivitro.Application.Features.Tooltips.Queries.GetParameterTooltip
{
    public class GetParameterTooltipQueryResponse : GetBasicTooltipResponse
    {
        public required TooltipObjectReference? Parent { get; init; }
        public required TooltipObjectReference? DataSource { get; init; }
        public required string? Source { get; init; }
    }
}
