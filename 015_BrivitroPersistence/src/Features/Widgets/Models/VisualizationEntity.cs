using AutoMapper;
using Brivitro.Persistence.Mappings;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Widgets.Models;

public partial class VisualizationEntity : IMapTo<DashboardsDatasetsVisualizations>
{
    public int VisualizationId { get; init; }
    public string? Name { get; init; }
    public string? Source { get; set; }
    public int VisualizationTypeId { get; init; }
    public int DataSetId { get; init; }

    /// <summary>
    /// ConvertUsing builds the object by hand, so Source is never mapped and stays null until set
    /// by the caller.
    /// </summary>
    public void MapFrom(Profile profile)
    {
        profile.CreateMap<DashboardsDatasetsVisualizations, VisualizationEntity>()
            .ConvertUsing(y => new VisualizationEntity
            {
                VisualizationId = y.DashboardDatasetVisualizationId,
                Name = y.Name,
                VisualizationTypeId = y.DashboardDatasetVisualizationTypeId,
                DataSetId = y.DashboardDatasetId,
            });
    }
}
