/*
 * AutoMapper profile that turns a Databases entity into three public response shapes: a simple
 * summary, a detailed view and a linked-object entry. Each map sets Id from DatabaseId and leaves
 * any member it does not configure to AutoMapper's same-name matching. The detailed map builds
 * nested response objects from the entity's flat columns.
 */
using AutoMapper;
using System;
using Brivitro.Public.Models.Public.v1.Features.DataSources.Responses;
using SimpleDataSourceResponse = Brivitro.Public.Models.Public.v1.Features.DataSources.Responses.SimpleDataSourceResponse;
using DetailedDataSourceResponse = Brivitro.Public.Models.Public.v1.Features.DataSources.Responses.DetailedDataSourceResponse;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.LinkedObjects;

namespace Brivitro.Persistence.Profiles.DataSources
{
    public class DataSourcesPublicProfile : Profile
    {
        public DataSourcesPublicProfile()
        {
            // DatabaseId must be mapped to Id explicitly because the names differ, so by-name
            // matching would not fill Id.
            CreateMap<Databases, SimpleDataSourceResponse>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.DatabaseId));

            // Wraps the plain description string in a DescriptionPlainResponse and groups the
            // audit columns into Metadata and the four schema flags into SchemaSettings, each
            // built inline in its MapFrom lambda.
            CreateMap<Databases, DetailedDataSourceResponse>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.DatabaseId))
                .ForMember(dest => dest.DescriptionPlain, opt => opt.MapFrom(src => new DescriptionPlainResponse() { Plain = src.DescriptionPlain }))
                .ForMember(dest => dest.Metadata, opt => opt.MapFrom(src => new MetadataResponse() 
                { 
                    LastModificationDate = src.LastModificationDate,
                    ModifiedBy = src.ModifiedBy,
                    CreationDate = src.CreationDate,
                    CreatedBy = src.CreatedBy
                }))
                .ForMember(dest => dest.SchemaSettings, opt => opt.MapFrom(src => new SchemaSettingsResponse()
                {
                    ShowSchema = src.ShowSchema,
                    ShowSchemaOverride = src.ShowSchemaOverride,
                    DifferentSchema = src.DifferentSchema,
                    MultipleSchemas = src.MultipleSchemas
                }));

            // The entity's Class feeds Type and its Type feeds SubType. Status and Source always
            // come out null, because Convert.ToString of a null string returns null.
            CreateMap<Databases, LinkedObjectResponse>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.DatabaseId))
                .ForMember(dest => dest.Type, opt => opt.MapFrom(src => Convert.ToString(src.Class)))
                .ForMember(dest => dest.SubType, opt => opt.MapFrom(src => Convert.ToString(src.Type)))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => Convert.ToString((string)null)))
                .ForMember(dest => dest.Title, opt => opt.MapFrom(src => Convert.ToString(src.Title)))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => Convert.ToString(src.Name)))
                .ForMember(dest => dest.Source, opt => opt.MapFrom(src => Convert.ToString((string)null)));
        }
    }
}
