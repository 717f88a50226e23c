/*
 * Collects the five parts of a visualization response through chained setters, each returning the
 * same builder, and Build creates the response from them.
 */
using Brivitro.Application.Features.Widgets.Queries.GetVisualization.Models;

namespace Brivitro.Application.Features.Dashboards.Widgets.Queries.GetVisualization
{
    public class VisualizationResponseBuilder
    {
        private int widgetId;
        private string title;
        private string type;
        private object visualization;
        private WidgetDataResponse widgetData;
        public VisualizationResponseBuilder SetWidgetId(int widgetId)
        {
            this.widgetId = widgetId;
            return this;
        }

        public VisualizationResponseBuilder SetTitle(string title)
        {
            this.title = title;
            return this;
        }

        public VisualizationResponseBuilder SetType(string type)
        {
            this.type = type;
            return this;
        }

        public VisualizationResponseBuilder SetVisualization(object visualization)
        {
            this.visualization = visualization;
            return this;
        }

        public VisualizationResponseBuilder SetWidgetData(WidgetDataResponse widgetData)
        {
            this.widgetData = widgetData;
            return this;
        }

        /// <summary>
        /// Creates a new response on each call from the current field values. Build does not clear
        /// the fields, so a later Build on the same builder reuses any value set earlier but not
        /// set again.
        /// </summary>
        public VisualizationResponse Build()
        {
            return new VisualizationResponse(
                widgetId: this.widgetId,
                title: this.title,
                type: this.type,
                visualization: this.visualization,
                widgetData: this.widgetData);
        }
    }
}
