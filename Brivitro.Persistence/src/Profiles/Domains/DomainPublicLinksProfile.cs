/*
 * Registers an AutoMapper map from a DomainLinks entity to the public SimpleDomainResponse,
 * flattening its linked domain.
 */
using AutoMapper;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Profiles.Domains;

public class DomainPublicLinksProfile : Profile
{
    public DomainPublicLinksProfile()
    {
        // Id comes from the link's own DomainId foreign key, while Title and Type are read through
        // the Domain navigation.
        CreateMap<DomainLinks, SimpleDomainResponse>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.DomainId))
            .ForMember(dest => dest.Title, opt => opt.MapFrom(src => src.Domain.Title))
            .ForMember(dest => dest.Type, opt => opt.MapFrom(src => src.Domain.Type));
    }
}
