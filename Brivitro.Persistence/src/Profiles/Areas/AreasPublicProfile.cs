/*
 * Defines AutoMapper mappings from the Areas entity to two public response shapes, one simple and
 * one detailed. Both take Id from AreaId. The detailed mapping also wraps the plain description
 * and the four audit fields in nested response objects.
 */
using AutoMapper;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Profiles.Areas;

public class AreasPublicProfile : Profile
{
    public AreasPublicProfile()
    {
        CreateMap<Repository.EntityFrameworkModel.Models.Areas, SimpleAreaResponse>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.AreaId))
            ;

        CreateMap<Repository.EntityFrameworkModel.Models.Areas, DetailedAreaResponse>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.AreaId))
            .ForMember(dest => dest.DescriptionPlain, 
                opt => opt.MapFrom(src => new DescriptionPlainResponse
                {
                    Plain = src.DescriptionPlain
                }))
            .ForMember(dest => dest.Metadata,
                opt => opt.MapFrom(src => new MetadataResponse()
                {
                    LastModificationDate = src.LastModificationDate,
                    ModifiedBy = src.ModifiedBy,
                    CreationDate = src.CreationDate,
                    CreatedBy = src.CreatedBy
                }))
            ;
    }
}
