/*
 * One failed row: its captured column values plus the first and last times it was seen.
 */
using Brivitro.DataQuality.Models.JsonParsers;

namespace Brivitro.Application.Features.DataQuality.Instances.Queries.GetDataQualityFailedRows;

public sealed class GetDataQualityFailedRowsResponse
{
	public IReadOnlyList<FailedRowValue> Values { get; init; }
	public DateTime FirstSeen { get; init; }
	public DateTime LastSeen { get; init; }
}
