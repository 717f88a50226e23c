/*
 * Outcome of a data quality check: OK, FAIL or ERROR, numbered 0 to 2 in declaration order.
 */
using System.Text.Json.Serialization;

namespace Brivitro.Persistence.Features.DataQuality.Common.Enums;

public enum DataQualityStatus
{
	OK,
	FAIL,
	ERROR
}
