/*
 * Registers an AutoMapper map from a DashboardsDatasetsParameters entity to a DatasetParameter
 * model, renaming the id, uppercasing the type and copying the linked parameter collection.
 */
using System;
using AutoMapper;
using Brivitro.Persistence.Features.Dashboards.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Profiles.Widgets;

public class DashboardsDatasetsParametersProfile : Profile
{
    public DashboardsDatasetsParametersProfile()
    {
        CreateMap<DashboardsDatasetsParameters, DatasetParameter>()
            .ForMember(dest => dest.DatasetParameterId, opt => opt.MapFrom(src => src.DashboardDatasetParameterId))
            .ForMember(dest => dest.Type, opt => opt.MapFrom(src => src.Type.ToUpper()))
            .ForMember(dest => dest.ParameterMappings, opt => opt.MapFrom(src => src.DashboardsDashboardsDatasetsParameters))
            ;
    }
}
