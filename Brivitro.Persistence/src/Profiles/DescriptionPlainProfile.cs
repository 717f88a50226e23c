/*
 * Maps a table entity to a plain-description response: DescriptionPlain is copied into Plain by
 * hand, and any other like-named members map by convention.
 */
using AutoMapper;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Profiles;

internal class DescriptionPlainProfile : Profile
{
    public DescriptionPlainProfile()
    {
        CreateMap<Tables, DescriptionPlainResponse>()
            .ForMember(dest => dest.Plain, opt => opt.MapFrom(src => src.DescriptionPlain));
    }
}
