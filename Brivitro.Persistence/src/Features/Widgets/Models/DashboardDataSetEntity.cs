using AutoMapper;
using Brivitro.Persistence.Mappings;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Widgets.Models;

/// <summary>
/// Represents a dashboard data entity with metadata information.
/// </summary>
public sealed partial class DashboardDataSetEntity : IMapTo<DashboardsDatasets>
{
    /// <summary>
    /// Gets the ID of the dashboard data.
    /// </summary>
    public int WidgetDataSetId { get; init; }

    /// <summary>
    /// Gets the name of the dashboard data.
    /// </summary>
    public string? Name { get; init; }

    /// <summary>
    /// Gets the time the dashboard data was last refreshed.
    /// </summary>
    public DateTime RefreshedAt { get; init; }

    /// <summary>
    /// Maps the entity's DashboardDatasetId to WidgetDataSetId; the other members keep their names.
    /// </summary>
    public void MapFrom(Profile profile)
    {
        profile.CreateMap<DashboardsDatasets, DashboardDataSetEntity>()
            .ForMember(c => c.WidgetDataSetId, opt => opt.MapFrom(c => c.DashboardDatasetId))
            .ForMember(c => c.Name, opt => opt.MapFrom(c => c.Name))
            .ForMember(c => c.RefreshedAt, opt => opt.MapFrom(c => c.RefreshedAt));
    }
}
