/*
 * Registers AutoMapper maps that turn the GlossaryTerms entity into three public response shapes:
 * a simple entry, a detailed entry and a generic linked-object record. AutoMapper copies members
 * whose names match between entity and response by convention, so only the renamed or reshaped
 * members are configured here. The related Type entity is flattened into a nested type response
 * with its own metadata. The detailed map also builds audit metadata and an optional parent
 * summary.
 */
using System;
using AutoMapper;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;
using Brivitro.Public.Models.Public.v1.Features.LinkedObjects;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Profiles.GlossaryEntries;

/// <summary>
/// The maps below take effect only after this profile is added to a mapper configuration.
/// </summary>
public class GlossaryEntriesPublicProfile : Profile
{
    public GlossaryEntriesPublicProfile()
    {
        // TermId becomes Id and DatabaseId becomes GlossaryId. The nested Type takes its Id from
        // the term's own TypeId, while Title, Code, ListName and audit fields come from the
        // related Type row.
        CreateMap<GlossaryTerms, SimpleGlossaryEntryResponse>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.TermId))
            .ForMember(dest => dest.GlossaryId, opt => opt.MapFrom(src => src.DatabaseId))
            .ForMember(dest => dest.Type, opt => opt.MapFrom(src => new GlossaryEntryTypeResponse
            {
                Id = src.TypeId,
                Title = src.Type.Title,
                Code = src.Type.Code,
                ListName = src.Type.ListName,
                Metadata = new MetadataResponse
                {
                    LastModificationDate = src.Type.LastModificationDate,
                    ModifiedBy = src.Type.ModifiedBy,
                    CreationDate = src.Type.CreationDate,
                    CreatedBy = src.Type.CreatedBy
                }
            }));

        // The parent summary is built only when ParentId has a value; otherwise Parent is null. It
        // fills id, glossary, parent id, type id and title from the Parent navigation, but sets no
        // Type object. DescriptionPlain wraps the raw string in a response object.
        CreateMap<GlossaryTerms, DetailedGlossaryEntryResponse>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.TermId))
            .ForMember(dest => dest.GlossaryId, opt => opt.MapFrom(src => src.DatabaseId))
            .ForMember(dest => dest.DescriptionPlain, opt => opt.MapFrom(src => new DescriptionPlainResponse
                {
                    Plain = src.DescriptionPlain
                }))
            .ForMember(dest => dest.Metadata, opt => opt.MapFrom(src => new MetadataResponse
            {
                LastModificationDate = src.LastModificationDate,
                ModifiedBy = src.ModifiedBy,
                CreationDate = src.CreationDate,
                CreatedBy = src.CreatedBy
            }))
            .ForMember(dest => dest.Parent, opt => opt.MapFrom(src => src.ParentId.HasValue ? 
                new SimpleGlossaryEntryResponse
                {
                    Id = src.Parent.TermId,
                    GlossaryId = src.Parent.DatabaseId,
                    ParentId = src.Parent.ParentId,
                    TypeId = src.Parent.TypeId,
                    Title = src.Parent.Title
                } : null))
            .ForMember(dest => dest.Type, opt => opt.MapFrom(src => new GlossaryEntryTypeResponse
            {
                Id = src.TypeId,
                Title = src.Type.Title,
                Code = src.Type.Code,
                ListName = src.Type.ListName,
                Metadata = new MetadataResponse
                {
                    LastModificationDate = src.Type.LastModificationDate,
                    ModifiedBy = src.Type.ModifiedBy,
                    CreationDate = src.Type.CreationDate,
                    CreatedBy = src.Type.CreatedBy
                }
            }));

        // Type is always the literal TERM and SubType is the term type's Code, which marks the
        // record as coming from a glossary term. Name, Status and Source end up null, because
        // Convert.ToString on a null string returns null.
        CreateMap<GlossaryTerms, LinkedObjectResponse>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.TermId))
            .ForMember(dest => dest.Name, opt => opt.MapFrom(src => Convert.ToString((string)null)))
            .ForMember(dest => dest.Type, opt => opt.MapFrom(src => Convert.ToString("TERM")))
            .ForMember(dest => dest.SubType, opt => opt.MapFrom(src => Convert.ToString(src.Type.Code)))
            .ForMember(dest => dest.Status, opt => opt.MapFrom(src => Convert.ToString((string)null)))
            .ForMember(dest => dest.Title, opt => opt.MapFrom(src => Convert.ToString(src.Title)))
            .ForMember(dest => dest.Source, opt => opt.MapFrom(src => Convert.ToString((string)null)));
    }
}
