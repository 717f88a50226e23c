/*
 * Database tooltip payload. It adds nothing to the basic tooltip fields it inherits.
 */
using Brivitro.Application.Features.Columns.Models;
using Brivitro.Application.Features.Tooltips.Models;

namespace Brivitro.Application.Features.Tooltips.Queries.GetDatabaseTooltip;

public class GetDatabaseTooltipQueryResponse : GetBasicTooltipResponse
{ }
