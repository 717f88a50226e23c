/*
 * Maps the Procedures entity to three public response shapes: a simple program, a detailed program
 * and a generic linked object. Each map takes Id from ProcedureId. The simple and detailed maps
 * build the same ProgramProperties from the entity's columns. The detailed map also wraps the
 * plain description and gathers the metadata columns. The linked-object map turns its fields into
 * strings.
 */
using AutoMapper;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.LinkedObjects;
using Brivitro.Public.Models.Public.v1.Features.Programs.Responses;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System;

namespace Brivitro.Persistence.Profiles.Programs
{
    public class ProgramsPublicProfile : Profile
    {
        /// <summary>
        /// All three maps are registered when AutoMapper instantiates this profile. Any destination
        /// member without a ForMember rule is left to AutoMapper's name-matching convention.
        /// </summary>
        public ProgramsPublicProfile()
        {
            // This ProgramProperties initializer is identical to the one in the detailed map
            // below, so a property added here must also be added there or the two responses will
            // differ.
            CreateMap<Procedures, SimpleProgramResponse>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ProcedureId))
                .ForMember(dest => dest.Properties, opt => opt.MapFrom(src => new ProgramProperties()
                {
                    Definition = src.Definition,
                    ExternalId = src.ExternalId,
                    FunctionType = src.FunctionType,
                    Language = src.Language,
                    LinkedSourceId = src.LinkedSourceId,
                    Status = src.Status,
                    Source = src.Source
                }));
            // The metadata object renames the synchronization columns to ImportDate and
            // ImportedBy. The explicit DateTime? casts give LastModificationDate and CreationDate
            // the nullable type.
            CreateMap<Procedures, DetailedProgramResponse>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ProcedureId))
                .ForMember(dest => dest.DescriptionPlain, opt => opt.MapFrom(src => new DescriptionPlainResponse()
                {
                    Plain = src.DescriptionPlain
                }))
                .ForMember(dest => dest.Metadata, opt => opt.MapFrom(src =>
                new ObjectMetadataResponse()
                {
                    DatabaseCreationDate = src.DbmsCreationDate,
                    DatabaseLastModificationDate = src.DbmsLastModificationDate,
                    ImportDate = src.SynchronizationDate,
                    ImportedBy = src.SynchronizedBy,
                    LastModificationDate = (DateTime?)src.LastModificationDate,
                    ModifiedBy = src.ModifiedBy,
                    CreationDate = (DateTime?)src.CreationDate,
                    CreatedBy = src.CreatedBy
                }))
                .ForMember(dest => dest.Properties, opt => opt.MapFrom(src => new ProgramProperties()
                {
                    Definition = src.Definition,
                    ExternalId = src.ExternalId,
                    FunctionType = src.FunctionType,
                    Language = src.Language,
                    LinkedSourceId = src.LinkedSourceId,
                    Status = src.Status,
                    Source = src.Source
                }));
            // Every field is passed through Convert.ToString, so the linked-object response
            // carries text even where the entity stores another type.
            CreateMap<Procedures, LinkedObjectResponse>()
               .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ProcedureId))
               .ForMember(dest => dest.Type, opt => opt.MapFrom(src => Convert.ToString(src.ObjectType)))
               .ForMember(dest => dest.SubType, opt => opt.MapFrom(src => Convert.ToString(src.Subtype)))
               .ForMember(dest => dest.Name, opt => opt.MapFrom(src => Convert.ToString(src.Name)))
               .ForMember(dest => dest.Title, opt => opt.MapFrom(src => Convert.ToString(src.Title)))
               .ForMember(dest => dest.Status, opt => opt.MapFrom(src => Convert.ToString(src.Status)))
               .ForMember(dest => dest.Source, opt => opt.MapFrom(src => Convert.ToString(src.Source)));
        }
    }
}
