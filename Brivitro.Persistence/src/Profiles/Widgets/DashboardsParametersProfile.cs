using AutoMapper;
using Brivitro.Persistence.Features.Dashboards.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Profiles.Widgets;

public class DashboardsParametersProfile : Profile
{
    public DashboardsParametersProfile()
    {
        CreateMap<DashboardsParameters, DashboardParameter>()
            .ForMember(dest => dest.Type, opt => opt.MapFrom(src => src.Type.ToUpper()))
            .ForMember(dest => dest.ParameterMappings, opt => opt.MapFrom(src => src.DashboardsDashboardsDatasetsParameters))
            ;
    }
}
