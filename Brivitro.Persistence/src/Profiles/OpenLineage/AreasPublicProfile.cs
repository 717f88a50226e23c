/*
 * Maps a stored OpenLineage event entity to the response returned when an event is created.
 */
using AutoMapper;
using Brivitro.Public.Models.Public.v1.Features.OpenLineage.Responses;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Profiles.OpenLineage;

public class AreasPublicProfile : Profile
{
    public AreasPublicProfile()
    {
        // The response Id is filled from EventId; any other response members are matched by name
        // under AutoMapper's default convention.
        CreateMap<OpenLineageEvents, CreateOpenLineageEventResponse>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.EventId));
    }
}
