/*
 * Maps a dashboard-widget entity to the dashboard Widget model. It renames the id and
 * visualization-id columns and takes VisualizationType from the linked visualization's Type, while
 * other members match by name.
 */
using AutoMapper;

namespace Brivitro.Persistence.Profiles.Widgets;

public class WidgetsProfile:Profile
{
    public WidgetsProfile()
    {
        CreateMap<Repository.EntityFrameworkModel.Models.DashboardsWidgets, Features.Dashboards.Models.Widget>()
            .ForMember(dest => dest.WidgetId,
                opt => opt.MapFrom(src => src.DashboardWidgetId))            
            .ForMember(dest => dest.VisualizationId,
                opt => opt.MapFrom(src => src.DashboardDatasetVisualizationId))                        
            .ForMember(dest => dest.VisualizationType,
                opt => opt.MapFrom(src => src.DashboardDatasetVisualization.Type));
    }
}
