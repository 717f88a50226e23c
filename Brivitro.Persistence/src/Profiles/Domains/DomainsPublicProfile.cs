/*
 * Defines AutoMapper maps from the Domains entity to the simple and detailed public domain
 * responses, both taking Id from DomainId.
 */
using AutoMapper;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Profiles.Domains;

public class DomainsPublicProfile : Profile
{
    public DomainsPublicProfile()
    {
        // Id is mapped explicitly because the entity names it DomainId; other members rely on
        // AutoMapper's name matching.
        CreateMap<Brivitro.Repository.EntityFrameworkModel.Models.Domains, SimpleDomainResponse>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.DomainId));

        CreateMap<Brivitro.Repository.EntityFrameworkModel.Models.Domains, DetailedDomainResponse>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.DomainId))
            .ForMember(dest => dest.DescriptionPlain, opt => opt
                .MapFrom(src => new DescriptionPlainResponse
                {
                    Plain = src.DescriptionPlain
                }))
            .ForMember(dest => dest.Metadata, opt => opt
                .MapFrom(src => new MetadataResponse
                {
                    LastModificationDate = src.LastModificationDate,
                    ModifiedBy = src.ModifiedBy,
                    CreationDate = src.CreationDate,
                    CreatedBy = src.CreatedBy
                }));
    }
}
