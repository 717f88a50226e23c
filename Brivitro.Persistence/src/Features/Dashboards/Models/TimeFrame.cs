/*
 * Granularity of a time period: None, day, month or year, with None as the zero default.
 */
namespace Brivitro.Persistence.Features.Dashboards.Models;

public enum TimeFrame
{
    None = 0,
    Day = 1,
    Month = 2,
    Year = 3
}
