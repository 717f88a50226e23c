/*
 * Registers AutoMapper maps that turn a Lookups entity into a type-tagged id, a base asset model
 * and two extended asset models. Only the id, name, title, database id and, for the description
 * variant, the plain description come from the entity. Type, subtype, status and source are fixed
 * strings built once in the static fields, and the other members are set to null or false. The two
 * extended maps take the base asset rules through IncludeBase, so a change to the base map reaches
 * them too.
 */
using System;
using AutoMapper;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Brivitro.Persistence.Profiles.Helpers;

namespace Brivitro.Persistence.Profiles.Lookups;

public class LookupsInternalProfile : Profile
{
    public LookupsInternalProfile()
    {
        // Pairs the lookup's id with the lookup object type string, giving callers an id plus its
        // type without the full asset shape.
        CreateMap<Brivitro.Repository.EntityFrameworkModel.Models.Lookups, ObjectIdWithType>()
            .ForMember(dest => dest.ObjectId, opt => opt.MapFrom(src => src.LookupId))
            .ForMember(dest => dest.ObjectType,
                opt => opt.MapFrom(src => Convert.ToString(lookupObjectType)));

        CreateMap<Brivitro.Repository.EntityFrameworkModel.Models.Lookups, BaseAssetModel>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.LookupId))
            .ForMember(dest => dest.Name, opt => opt.MapFrom(src => Convert.ToString(src.Name)))
            .ForMember(dest => dest.Title, opt => opt.MapFrom(src => Convert.ToString(src.Title)))
            .ForMember(dest => dest.ShowSchema, opt => opt.MapFrom(src => false))
            .ForMember(dest => dest.Schema, opt => opt.MapFrom(src => Convert.ToString((string)null)))
            .ForMember(dest => dest.Type, opt => opt.MapFrom(src => Convert.ToString(lookupObjectType)))
            .ForMember(dest => dest.SubType, opt => opt.MapFrom(src => Convert.ToString(lookupObjectType)))
            .ForMember(dest => dest.SubTypeName,
                opt => opt.MapFrom(src => Convert.ToString((string)null)))
            .ForMember(dest => dest.ParentId, opt => opt.MapFrom(src => (int?)null))
            .ForMember(dest => dest.ParentType,
                opt => opt.MapFrom(src => Convert.ToString((string)null)))
            .ForMember(dest => dest.Status, opt => opt.MapFrom(src => Convert.ToString(activeStatus)))
            .ForMember(dest => dest.Source, opt => opt.MapFrom(src => Convert.ToString(userSource)))
            .ForMember(dest => dest.IconId, opt => opt.MapFrom(src => (int?)null))
            .ForMember(dest => dest.DataSourceId, opt => opt.MapFrom(src => src.DatabaseId))
            .ForMember(dest => dest.DisplayNameFilter,
                opt => DisplayNameFilterHelper.MapDisplayNameFromLookup(opt));
            
        CreateMap<Brivitro.Repository.EntityFrameworkModel.Models.Lookups, AssetWithDefinitionModel>()
            .IncludeBase<Brivitro.Repository.EntityFrameworkModel.Models.Lookups, BaseAssetModel>()
            .ForMember(dest => dest.Definition, opt => opt.MapFrom(src => Convert.ToString((string)null)));

        CreateMap<Brivitro.Repository.EntityFrameworkModel.Models.Lookups, BaseAssetModelWithDescription>()
            .IncludeBase<Brivitro.Repository.EntityFrameworkModel.Models.Lookups, BaseAssetModel>()
            .ForMember(dest => dest.Description,
                opt => opt.MapFrom(src => Convert.ToString(src.DescriptionPlain)));
        
    }
    
    /// <summary>
    /// Computed once when the type is initialized. The map lambdas read these fields at mapping
    /// time, so every mapped lookup gets the same type, status and source strings.
    /// </summary>
    private static readonly string lookupObjectType =
        SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Lookup);

    private static readonly string activeStatus =
        ObjectStatusEnum.StatusToShortString(ObjectStatusEnum.ObjectStatus.Actual);

    private static readonly string userSource =
        UserTypeEnum.TypeToString(UserTypeEnum.UserType.USER);
}
