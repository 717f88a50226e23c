/*
 * Lookup tooltip payload: the basic tooltip fields plus the data source and a value sample.
 */
using Brivitro.Application.Features.Tooltips.Models;

namespace Brivitro.Application.Features.Tooltips.Queries.GetLookupTooltip;

public class GetLookupTooltipQueryResponse : GetBasicTooltipResponse
{
    public required TooltipObjectReference DataSource { get; init; }
    public required TooltipLookupValuesDTO LookupValues { get; init; }
}
