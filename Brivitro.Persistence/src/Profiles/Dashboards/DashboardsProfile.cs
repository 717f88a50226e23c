/*
 * Configures AutoMapper maps from dashboard rows to persistence models: a base entity by matching
 * names, entities carrying the first tab or ordered tabs, and parametrized dashboards.
 */
using System.Linq;
using AutoMapper;
using Brivitro.Persistence.Features.Dashboards.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Profiles.Dashboards;

public class DashboardsProfile : Profile
{
    public DashboardsProfile()
    {
        CreateMap<global::Brivitro.Repository.EntityFrameworkModel.Models.Dashboards, DashboardBaseEntity>();

        CreateMap<global::Brivitro.Repository.EntityFrameworkModel.Models.Dashboards, DashboardEntity>()
            .ForMember(dest => dest.DefaultTabId, opt => opt.MapFrom(src => src.DashboardsTabs
                .OrderBy(tab => tab.OrdinalPosition)
                .ThenBy(tab => tab.DashboardTabId)
                .Select(tab => tab.DashboardTabId)
                .FirstOrDefault()));
        
        CreateMap<global::Brivitro.Repository.EntityFrameworkModel.Models.Dashboards, DashboardWithTabsEntity>()
            .ForMember(dest => dest.Tabs, opt => opt.MapFrom(src => src.DashboardsTabs.OrderBy(tab => tab.OrdinalPosition)));
        
        CreateMap<DashboardsParameters, ParametrizedDashboardEntity>()
            .ForMember(dest => dest.DashboardId, opt => opt.MapFrom(src => src.DashboardId))
            .ForMember(dest => dest.Title, opt => opt.MapFrom(src => $"{src.Dashboard.Title} ({src.Label})"))
            .ForMember(dest => dest.ParameterGuid, opt => opt.MapFrom(src => src.Guid))
            .ForMember(dest => dest.TabId, opt => opt.MapFrom(src => src.Dashboard.DashboardsTabs.OrderBy(tabs => tabs.OrdinalPosition).FirstOrDefault().DashboardTabId));
    }
}
