/*
 * Configures AutoMapper to turn an Areas entity into the shared asset models. The base map to
 * BaseAssetModel takes the identifier, name and data source from the area and its domain. It sets
 * Type to the fixed Area type string and fills every field areas lack with null, false or a
 * constant. The two derived maps use IncludeBase to inherit all of those rules and add a single
 * member each.
 */
using AutoMapper;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.Persistence.Profiles.Areas
{
    public class AreaInternalProfile : Profile
    {
        public AreaInternalProfile()
        {
            CreateMap<Repository.EntityFrameworkModel.Models.Areas, BaseAssetModel>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.AreaId))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => Convert.ToString(src.Title)))
                .ForMember(dest => dest.Title, opt => opt.MapFrom(src => Convert.ToString(null)))
                .ForMember(dest => dest.ShowSchema, opt => opt.MapFrom(src => false))
                .ForMember(dest => dest.Schema, opt => opt.MapFrom(src => Convert.ToString(null)))
                .ForMember(dest => dest.Type, opt => opt.MapFrom(src => SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Area)))
                .ForMember(dest => dest.SubType, opt => opt.MapFrom(src => Convert.ToString(src.Domain.Type)))
                .ForMember(dest => dest.SubTypeName, opt => opt.MapFrom(src => Convert.ToString(null)))
                .ForMember(dest => dest.ParentId, opt => opt.MapFrom(src => (int?)null))
                .ForMember(dest => dest.ParentType, opt => opt.MapFrom(src => Convert.ToString(null)))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => Convert.ToString(null)))
                .ForMember(dest => dest.Source, opt => opt.MapFrom(src => Convert.ToString(null)))
                .ForMember(dest => dest.IconId, opt => opt.MapFrom(src => (int?)null))
                .ForMember(dest => dest.DataSourceId, opt => opt.MapFrom(src => src.DomainId))
                .ForMember(dest => dest.DisplayNameFilter, opt => opt.MapFrom(src => Convert.ToString(src.Title)));

            // Areas have no definition text, so Definition is fixed and every other member comes
            // from the base map.
            CreateMap<Repository.EntityFrameworkModel.Models.Areas, AssetWithDefinitionModel>()
                .IncludeBase<Repository.EntityFrameworkModel.Models.Areas, BaseAssetModel>()
                .ForMember(dest => dest.Definition, opt => opt.MapFrom(src => Convert.ToString(null)));

            // Description uses the plain-text form of the area's description.
            CreateMap<Repository.EntityFrameworkModel.Models.Areas, BaseAssetModelWithDescription>()
                .IncludeBase<Repository.EntityFrameworkModel.Models.Areas, BaseAssetModel>()
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => Convert.ToString(src.DescriptionPlain)));
        }
    }
}
