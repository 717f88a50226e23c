using AutoMapper;
using Brivitro.Persistence.Features.Dashboards.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Profiles.Widgets;

public class DashboardsDashboardsDatasetsParametersProfile : Profile
{
    public DashboardsDashboardsDatasetsParametersProfile()
    {
        // The source key name carries an extra "Dashboard" segment, so it has to be mapped by hand
        // onto the destination key.
        CreateMap<DashboardsDashboardsDatasetsParameters, DashboardDatasetParameter>()
            .ForMember(dest => dest.DashboardDatasetParameterId, opt => opt.MapFrom(src => src.DashboardDashboardDatasetParameterId));
    }
}
