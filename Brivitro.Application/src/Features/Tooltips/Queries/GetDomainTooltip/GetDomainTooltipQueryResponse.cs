/*
 * Domain tooltip result; it adds nothing to the inherited basic tooltip fields.
 */
using Brivitro.Application.Features.Tooltips.Models;

namespace Brivitro.Application.Features.Tooltips.Queries.GetDomainTooltip
{
    public class GetDomainTooltipQueryResponse : GetBasicTooltipResponse
    {
    }
}
