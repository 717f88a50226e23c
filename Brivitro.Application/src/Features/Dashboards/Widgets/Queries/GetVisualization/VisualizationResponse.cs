/*
 * Holds the result returned for one widget: its id, title, type, visualization configuration and
 * data. The visualization slot accepts only IWidgetVisualization values or null.
 */
using Brivitro.Application.Features.Dashboards.Widgets.Queries.GetVisualization.Models;
using Brivitro.Application.Features.Widgets.Queries.GetVisualization.Models;
using Brivitro.Persistence.Features.Dashboards.Models;
using Brivitro.Persistence.Features.Widgets.Models;
using System.Dynamic;

namespace Brivitro.Application.Features.Dashboards.Widgets.Queries.GetVisualization
{
    public class VisualizationResponse
    {
        public VisualizationResponse(
            int widgetId, 
            string title, 
            string type, 
            object visualization, 
            WidgetDataResponse widgetData)
        {
            this.VisualizationId = widgetId;
            this.Title = title;
            this.Type = type;
            this.WidgetData = widgetData;
            this.Visualization = visualization;
        }

        private object visualization;

        public int VisualizationId { get; init; }
        public string Title { get; init; }
        public string Type { get; init; }

        public object Visualization
        {
            get => visualization;
            // A value that is neither IWidgetVisualization nor null is dropped without error, and
            // the previous value stays. Because the constructor assigns through this setter,
            // passing any other object type leaves Visualization null.
            set
            { 
                if (value is IWidgetVisualization or null) { visualization = value; }
            }
        }

        public WidgetDataResponse WidgetData { get; init; }
    }
}
