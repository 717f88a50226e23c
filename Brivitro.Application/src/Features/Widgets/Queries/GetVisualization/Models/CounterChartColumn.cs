/*
 * Holds one column's display settings for a counter chart. Color, IsPercent and MaxValue have
 * defaults, and MaxValue defaults to 100.
 */
namespace Brivitro.Application.Features.Widgets.Queries.GetVisualization.Models
{
    public class CounterChartColumn
    {
        public string Column { get; init; }
        public bool DisplayNumberInsideChart { get; init; }
        public string Format { get; init; }
        public string Color { get; init; } = "#377dff";
        public bool IsPercent { get; init; } = true;
        public int MaxValue { get; init; } = 100;
    }
}
