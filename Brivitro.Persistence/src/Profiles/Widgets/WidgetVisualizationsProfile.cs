/*
 * Configures AutoMapper to convert DashboardsDatasetsVisualizations records from the Entity
 * Framework model into VisualizationEntity feature models, renaming the id, title, type and
 * dataset members.
 */
using AutoMapper;
using Brivitro.Persistence.Features.Widgets.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Profiles.Widgets;

/// <summary>
/// The map takes effect only once this profile is added to a mapper configuration.
/// </summary>
public class WidgetVisualizationsProfile:Profile
{
    /// <summary>
    /// Destination members not listed below fall back to AutoMapper's same-name matching.
    /// </summary>
    public WidgetVisualizationsProfile()
    {
        // DataSet is mapped from the DashboardDataset navigation, which needs its own map
        // registered for AutoMapper to convert it.
        CreateMap<DashboardsDatasetsVisualizations, VisualizationEntity>()
            .ForMember(dest => dest.VisualizationId,
                opt => opt.MapFrom(src => src.DashboardDatasetVisualizationId))
            .ForMember(dest => dest.Title, opt => opt.MapFrom(src => src.Name))
            .ForMember(dest => dest.VisualizationTypeId,
                opt => opt.MapFrom(src => src.DashboardDatasetVisualizationTypeId))
            .ForMember(dest => dest.DataSetId,
                opt => opt.MapFrom(src => src.DashboardDatasetId))
            .ForMember(dest => dest.DataSet,
                opt => opt.MapFrom(src => src.DashboardDataset));
    }
}
