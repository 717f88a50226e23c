using System;
using AutoMapper;
using Brivitro.Persistence.Features.Dashboards.Models;
using Brivitro.Persistence.Features.Widgets.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Profiles.Widgets;

public class WidgetDataSetsProfile : Profile
{
    public WidgetDataSetsProfile()
    {
        CreateMap<DashboardsDatasets, DashboardDataSetEntity>()
            .ForMember(dest => dest.WidgetDataSetId, opt => opt.MapFrom(src => src.DashboardDatasetId))
            .ForMember(dest => dest.Parameters, opt => opt.MapFrom(src => src.DashboardsDatasetsParameters))
            .ForMember(dest => dest.RefreshedAt, opt => opt.MapFrom(_ => DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Utc)));
    }
}
