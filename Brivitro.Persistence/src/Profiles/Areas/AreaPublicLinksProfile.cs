/*
 * Maps an area link to SimpleAreaResponse. Id comes from the link's own AreaId, and Title,
 * DomainId and ParentAreaId are read through its Area navigation, which must be available when
 * mapping.
 */
using AutoMapper;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Profiles.Areas
{
    public class AreaPublicLinksProfile : Profile
    {
        public AreaPublicLinksProfile()
        {
            CreateMap<AreaLinks, SimpleAreaResponse>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.AreaId))
                .ForMember(dest => dest.Title, opt => opt.MapFrom(src => src.Area.Title))
                .ForMember(dest => dest.DomainId, opt => opt.MapFrom(src => src.Area.DomainId))
                .ForMember(dest => dest.ParentAreaId, opt => opt.MapFrom(src => src.Area.ParentAreaId));
        }
    }
}
