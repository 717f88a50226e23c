/*
 * Defines one AutoMapper map from a glossary term type entity to its response, renaming TermTypeId
 * to Id and gathering the audit fields into a nested metadata object.
 */
using AutoMapper;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Profiles;

public class GlossaryEntryTypesProfile : Profile
{
    public GlossaryEntryTypesProfile()
    {
        CreateMap<GlossaryTermTypes, GlossaryEntryTypeResponse>()
            .ForMember(dest => dest.Id,
                opt => opt.MapFrom(src => src.TermTypeId))
            .ForMember(dest => dest.Metadata,
                opt => opt.MapFrom(src => new MetadataResponse
                {
                    LastModificationDate = src.LastModificationDate,
                    ModifiedBy = src.ModifiedBy,
                    CreationDate = src.CreationDate,
                    CreatedBy = src.CreatedBy
                }));
    }
}
