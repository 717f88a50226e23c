/*
 * Turns a Parameters entity into four API and query models through AutoMapper. Each map renames
 * ParameterId to Id and copies or converts the fields its target needs, filling the rest with
 * fixed values. The asset maps take their parent and data source from the linked procedure or
 * report. The definition map reuses the base asset map, so a change to that map reaches both.
 */
using System;
using AutoMapper;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.LinkedObjects;
using Brivitro.Public.Models.Public.v1.Features.Parameters.Responses;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Persistence.Profiles;

public class ParametersProfile : Profile
{
    public ParametersProfile()
    {
        // Audit fields are grouped into a nested MetadataResponse, and type, length, mode, status,
        // source and ordinal position into a nested ParameterProperties, so those values reach the
        // response only through these objects; the description is wrapped as its plain form.
        CreateMap<Parameters, SimpleParameterResponse>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ParameterId))
            .ForMember(dest => dest.Metadata, opt => opt.MapFrom(src => new MetadataResponse
            {
                LastModificationDate = src.LastModificationDate,
                ModifiedBy = src.ModifiedBy,
                CreationDate = src.CreationDate,
                CreatedBy = src.CreatedBy
            }))
            .ForMember(dest => dest.Properties, opt => opt.MapFrom(src => new ParameterProperties
            {
                DataLength = src.DataLength,
                DataType = src.Datatype,
                Mode = src.ParameterMode,
                Status = src.Status,
                Source = src.Source,
                OrdinalPosition = src.OrdinalPosition
            }))
            .ForMember(dest => dest.DescriptionPlain, opt => opt.MapFrom(src => new DescriptionPlainResponse
            {
                Plain = src.Description
            }));

        // Type is the same parameter type string for every row and SubType carries the data type.
        // Title is null, because Convert.ToString of a null string returns null.
        CreateMap<Parameters, LinkedObjectResponse>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ParameterId))
            .ForMember(dest => dest.Type, opt => opt.MapFrom(_ => Convert.ToString(SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Parameter))))
            .ForMember(dest => dest.SubType, opt => opt.MapFrom(src => Convert.ToString(src.Datatype)))
            .ForMember(dest => dest.Name, opt => opt.MapFrom(src => Convert.ToString(src.Name)))
            .ForMember(dest => dest.Title, opt => opt.MapFrom(src => Convert.ToString((string)null)))
            .ForMember(dest => dest.Status, opt => opt.MapFrom(src => Convert.ToString(src.Status)))
            .ForMember(dest => dest.Source, opt => opt.MapFrom(src => Convert.ToString(src.Source)));

        // ProcedureId decides the parent: when it has a value, ParentId, ParentType and
        // DataSourceId all come from Procedure, otherwise all three come from Report. For a
        // parameter with ProcedureId 7, ParentId is Procedure.ProcedureId and DataSourceId is
        // Procedure.DatabaseId. Title and SubType become empty strings, while Schema, SubTypeName
        // and IconId become null, and DisplayNameFilter repeats the name.
        CreateMap<Parameters, BaseAssetModel>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ParameterId))
            .ForMember(dest => dest.Name, opt => opt.MapFrom(src => Convert.ToString(src.Name)))
            .ForMember(dest => dest.Title, opt => opt.MapFrom(src => Convert.ToString(string.Empty)))
            .ForMember(dest => dest.ShowSchema, opt => opt.MapFrom(src => false))
            .ForMember(dest => dest.Schema, opt => opt.MapFrom(src => Convert.ToString((string)null)))
            .ForMember(dest => dest.Type, opt => opt.MapFrom(src => SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Parameter)))
            .ForMember(dest => dest.SubType, opt => opt.MapFrom(src => Convert.ToString(string.Empty)))
            .ForMember(dest => dest.SubTypeName, opt => opt.MapFrom(src => Convert.ToString((string)null)))
            .ForMember(dest => dest.ParentId, opt => opt.MapFrom(src => src.ProcedureId.HasValue ? src.Procedure.ProcedureId : src.Report.ReportId))
            .ForMember(dest => dest.ParentType, opt => opt.MapFrom(src => Convert.ToString(src.ProcedureId.HasValue ? src.Procedure.ObjectType : src.Report.ObjectType)))
            .ForMember(dest => dest.Status, opt => opt.MapFrom(src => Convert.ToString(src.Status)))
            .ForMember(dest => dest.Source, opt => opt.MapFrom(src => Convert.ToString(src.Source)))
            .ForMember(dest => dest.IconId, opt => opt.MapFrom(src => (int?)null))
            .ForMember(dest => dest.DataSourceId, opt => opt.MapFrom(src => src.ProcedureId.HasValue ? src.Procedure.DatabaseId : src.Report.DatabaseId))
            .ForMember(dest => dest.DisplayNameFilter, opt => opt.MapFrom(src => Convert.ToString(src.Name)));
        // IncludeBase applies every member setting of the BaseAssetModel map here, so only
        // Definition is added, and it is always null.
        CreateMap<Parameters, AssetWithDefinitionModel>()
            .IncludeBase<Parameters, BaseAssetModel>()
            .ForMember(dest => dest.Definition, opt => opt.MapFrom(src => Convert.ToString((string)null)));
    }
}
