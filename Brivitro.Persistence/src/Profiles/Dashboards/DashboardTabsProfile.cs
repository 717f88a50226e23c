/*
 * Configures AutoMapper to turn a DashboardsTabs database row into a DashboardTabEntity, copying
 * Title into DashboardTabTitle and the tab's DashboardsWidgets collection into Widgets.
 */
using AutoMapper;
using Brivitro.Persistence.Features.Dashboards.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Profiles.Dashboards;

public class DashboardTabsProfile : Profile
{
    public DashboardTabsProfile() =>
        CreateMap<DashboardsTabs, DashboardTabEntity>()
            .ForMember(dest => dest.DashboardTabTitle, opt => 
                opt.MapFrom(src => src.Title))
            
            .ForMember(dest => dest.Widgets, opt => 
                opt.MapFrom(src => src.DashboardsWidgets));
}
