/*
 * Adds two fields to the basic tooltip: the procedure's database reference, which may be null, and
 * its Source text.
 */
using Brivitro.Application.Features.Tooltips.Models;

namespace Brivitro.Application.Features.Tooltips.Queries.GetProcedureTooltip
{
    public class GetProcedureTooltipQueryResponse : GetBasicTooltipResponse
    {
        public required TooltipObjectReference? DataSource { get; init; }
        public required string? Source { get; init; }
    }
}
