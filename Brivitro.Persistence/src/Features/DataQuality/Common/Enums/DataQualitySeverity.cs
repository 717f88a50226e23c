/*
 * Data quality severity levels numbered 1 to 4 from low to critical; no member is zero, so the
 * enum's default value is not a named level.
 */
namespace Brivitro.Persistence.Features.DataQuality.Common.Enums;

public enum DataQualitySeverity
{
	LOW = 1,
	MID = 2,
	HIGH = 3,
	CRITICAL = 4
}
