/*
 * AutoMapper profile that turns Procedures entity rows into portal query models through four maps.
 * The first map reduces a procedure to an id-and-type pair, and the second builds the full
 * BaseAssetModel. The last two reuse the BaseAssetModel map through IncludeBase and each add one
 * member, so a change to the base map reaches them as well.
 */
using AutoMapper;
using Brivitro.Persistence.Profiles.Helpers;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using System;

namespace Brivitro.Persistence.Profiles.Programs
{
    public class ProgramsInternalProfile : Profile
    {
        public ProgramsInternalProfile()
        {
            // ProcedureId becomes ObjectId, and ObjectType is turned into text with
            // Convert.ToString so callers get a type string whatever the column's own type.
            CreateMap<Procedures, ObjectIdWithType>()
                .ForMember(
                    dest => dest.ObjectId,
                    opt => opt.MapFrom(src => src.ProcedureId))
                .ForMember(
                    dest => dest.ObjectType,
                    opt => opt.MapFrom(src => Convert.ToString(src.ObjectType)));

            // SubTypeName, ParentId, ParentType and IconId are set to null on purpose, so a
            // procedure asset carries no parent, icon or subtype name. ShowSchema and
            // DisplayNameFilter get their rules from shared helpers that receive the member
            // options, and DatabaseId becomes DataSourceId.
            CreateMap<Procedures, BaseAssetModel>()
                .ForMember(
                    dest => dest.Id,
                    opt => opt.MapFrom(src => src.ProcedureId))
                .ForMember(
                    dest => dest.Name,
                    opt => opt.MapFrom(src => Convert.ToString(src.Name)))
                .ForMember(
                    dest => dest.Title,
                    opt => opt.MapFrom(src => Convert.ToString(src.Title)))
                .ForMember(
                    dest => dest.ShowSchema,
                    opt => ShowSchemaHelper.MapShowSchemaFromBaseDatabaseObject(opt))
                .ForMember(
                    dest => dest.Schema,
                    opt => opt.MapFrom(src => Convert.ToString(src.Schema)))
                .ForMember(
                    dest => dest.Type,
                    opt => opt.MapFrom(src => Convert.ToString(src.ObjectType)))
                .ForMember(
                    dest => dest.SubType,
                    opt => opt.MapFrom(src => Convert.ToString(src.Subtype)))
                .ForMember(
                    dest => dest.SubTypeName,
                    opt => opt.MapFrom(src => Convert.ToString((string)null!)))
                .ForMember(
                    dest => dest.ParentId,
                    opt => opt.MapFrom(src => null as int?))
                .ForMember(
                    dest => dest.ParentType,
                    opt => opt.MapFrom(src => Convert.ToString((string)null!)))
                .ForMember(
                    dest => dest.Status,
                    opt => opt.MapFrom(src => Convert.ToString(src.Status)))
                .ForMember(
                    dest => dest.Source,
                    opt => opt.MapFrom(src => Convert.ToString(src.Source)))
                .ForMember(
                    dest => dest.IconId,
                    opt => opt.MapFrom(src => null as int?))
                .ForMember(
                    dest => dest.DataSourceId,
                    opt => opt.MapFrom(src => src.DatabaseId))
                .ForMember(
                    dest => dest.DisplayNameFilter,
                    opt => DisplayNameFilterHelper.MapDisplayNameFromBaseDatabaseObject(opt));

            // IncludeBase brings in every member rule of the BaseAssetModel map, so only
            // Definition needs adding here.
            CreateMap<Procedures, AssetWithDefinitionModel>()
                .IncludeBase<Procedures, BaseAssetModel>()
                .ForMember(
                    dest => dest.Definition,
                    opt => opt.MapFrom(src => src.Definition));

            // Description takes DescriptionPlain, and the other members come from the included
            // BaseAssetModel map.
            CreateMap<Procedures, BaseAssetModelWithDescription>()
                .IncludeBase<Procedures, BaseAssetModel>()
                .ForMember(
                    dest => dest.Description,
                    opt => opt.MapFrom(src => src.DescriptionPlain));
        }
    }
}
