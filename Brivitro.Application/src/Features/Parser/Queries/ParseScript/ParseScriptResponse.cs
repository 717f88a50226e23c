/*
 * Response of a script parse, holding the tables and columns found. Both default to empty arrays,
 * so an unset list reads as empty rather than null.
 */
using Brivitro.Application.Features.Columns.Queries.GetAllColumns.Common;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.Parser.Queries.ParseScript;
public class ParseScriptResponse
{
    public IEnumerable<SimpleAssetDTO> Tables { get; init; } = Array.Empty<SimpleAssetDTO>();
    public IEnumerable<GetAllColumnsResponse> Columns { get; init; } = Array.Empty<GetAllColumnsResponse>();
}
