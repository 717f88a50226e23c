/*
 * Trigger tooltip payload that adds the parent table, the owning database as DataSource, and the
 * trigger's Source text to the basic tooltip fields.
 */
using Brivitro.Application.Features.Tooltips.Models;

namespace Brivitro.Application.Features.Tooltips.Queries.GetTriggerTooltip;
public class GetTriggerTooltipQueryResponse: GetBasicTooltipResponse
{
    public required TooltipObjectReference Parent { get; init; }
    public required TooltipObjectReference DataSource { get; init; }
    public required string Source { get; init; }
}
