/*
 * Maps an add-entry command onto a GlossaryTerms entity, sending GlossaryId to DatabaseId. Every
 * source member must map to a destination, except CustomFields, which this check skips.
 */
using Brivitro.Application.Features.GlossaryEntries.Services.Commands.AddGlossaryEntryCommand;
using Brivitro.Repository.EntityFrameworkModel.Models;
using AutoMapper;

namespace Brivitro.Application.Features.GlossaryEntries.Profiles;

public class GlossaryEntriesProfile : Profile
{
    public GlossaryEntriesProfile()
    {
        CreateMap<AddGlossaryEntryCommand, GlossaryTerms>()
            .ValidateMemberList(MemberList.Source)
            .ForMember(dest => dest.DatabaseId,
                opt => opt.MapFrom(src => src.GlossaryId))
            .ForSourceMember(src => src.CustomFields, opt => opt.DoNotValidate());
    }
}
