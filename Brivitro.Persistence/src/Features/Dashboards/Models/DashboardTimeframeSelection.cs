/*
 * Holds a timeframe period and an optional interval, both checked by data annotations.
 */
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Persistence.Features.Dashboards.Models;

public class DashboardTimeframeSelection
{
    [Required] 
    public TimeFrame Period { get; init; }
    /// <summary>
    /// The range check applies only when Interval has a value, so a null interval passes
    /// validation.
    /// </summary>
    [Range(1, int.MaxValue)] 
    public double? Interval { get; init; }
}
