/*
 * Term tooltip payload that adds a nullable Parent, a required DataSource and an icon id to the
 * basic tooltip fields.
 */
using Brivitro.Application.Features.Tooltips.Models;

namespace Brivitro.Application.Features.Tooltips.Queries.GetTermTooltip;

public class GetTermTooltipQueryResponse : GetBasicTooltipResponse
{
    public required TermTooltipObjectReference? Parent { get; init; }

    public required TooltipObjectReference DataSource { get; init; }

    public required int IconId { get; init; }
}
