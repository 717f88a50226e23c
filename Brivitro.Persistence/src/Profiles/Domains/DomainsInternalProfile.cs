/*
 * Defines AutoMapper maps that present a Domains entity as a generic asset row, in three shapes of
 * growing detail. The base map to BaseAssetModel fills the shared asset members. The two derived
 * maps pull those rules in through IncludeBase, and each adds one member. Asset fields that a
 * domain does not carry are set to explicit nulls or false rather than left unmapped.
 */
using System;
using AutoMapper;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Persistence.Profiles.Domains;

public class DomainsInternalProfile : Profile
{
    public DomainsInternalProfile()
    {
        // Name and DisplayNameFilter both take the domain's Title, while Title itself stays null.
        // Type is the fixed domain object-type string, and SubType holds the domain's own Type
        // converted to text. Convert.ToString on a null string yields null.
        CreateMap<Brivitro.Repository.EntityFrameworkModel.Models.Domains, BaseAssetModel>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.DomainId))
            .ForMember(dest => dest.Name, opt => opt.MapFrom(src => Convert.ToString(src.Title)))
            .ForMember(dest => dest.Title, opt => opt.MapFrom(src => Convert.ToString((string)null)))
            .ForMember(dest => dest.ShowSchema, opt => opt.MapFrom(src => false))
            .ForMember(dest => dest.Schema, opt => opt.MapFrom(src => Convert.ToString((string)null)))
            .ForMember(dest => dest.Type, opt => opt.MapFrom(src => SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain)))
            .ForMember(dest => dest.SubType, opt => opt.MapFrom(src => Convert.ToString(src.Type)))
            .ForMember(dest => dest.SubTypeName, opt => opt.MapFrom(src => Convert.ToString((string)null)))
            .ForMember(dest => dest.ParentId, opt => opt.MapFrom(src => (int?)null))
            .ForMember(dest => dest.ParentType, opt => opt.MapFrom(src => Convert.ToString((string)null)))
            .ForMember(dest => dest.Status, opt => opt.MapFrom(src => Convert.ToString((string)null)))
            .ForMember(dest => dest.Source, opt => opt.MapFrom(src => Convert.ToString((string)null)))
            .ForMember(dest => dest.IconId, opt => opt.MapFrom(src => (int?)null))
            .ForMember(dest => dest.DataSourceId, opt => opt.MapFrom(src => (int?)null))
            .ForMember(dest => dest.DisplayNameFilter, opt => opt.MapFrom(src => Convert.ToString(src.Title)))
            ;

        // Inherits every member rule of the base map above; a domain has no definition, so
        // Definition is null.
        CreateMap<Brivitro.Repository.EntityFrameworkModel.Models.Domains, AssetWithDefinitionModel>()
            .IncludeBase<Brivitro.Repository.EntityFrameworkModel.Models.Domains, BaseAssetModel>()
            .ForMember(dest => dest.Definition, opt => opt.MapFrom(src => Convert.ToString((string)null)));

        // Inherits the base rules and fills Description from the plain-text DescriptionPlain
        // property.
        CreateMap<Brivitro.Repository.EntityFrameworkModel.Models.Domains, BaseAssetModelWithDescription>()
            .IncludeBase<Brivitro.Repository.EntityFrameworkModel.Models.Domains, BaseAssetModel>()
            .ForMember(dest => dest.Description, opt => opt.MapFrom(src => Convert.ToString(src.DescriptionPlain)));
    }
}
