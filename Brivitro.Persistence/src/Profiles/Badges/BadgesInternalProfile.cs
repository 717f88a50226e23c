/*
 * Registers AutoMapper maps that turn Badges entities and BadgeLinks rows into badge DTOs by
 * filling constructor parameters explicitly. Each map renames BadgeId to Id or BadgeId on the
 * target. Most maps turn the stored color string into a palette value through
 * ColorPaletteEnum.StringToType. Maps from BadgeLinks read the badge fields through the Badge
 * navigation.
 */
using AutoMapper;
using Brivitro.CommonModels.Enums;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Profiles.Badges
{
    public class BadgesInternalProfile : Profile
    {
        public BadgesInternalProfile()
        {
            // Constructor parameters not configured here are matched to source members by name,
            // following AutoMapper's convention.
            CreateMap<Repository.EntityFrameworkModel.Models.Badges, BadgeForObjectDto>()
                .ForCtorParam(ctorParamName: nameof(BadgeForObjectDto.Id), map => map.MapFrom(src => src.BadgeId))
                .ForCtorParam(ctorParamName: nameof(BadgeForObjectDto.Color), map => map.MapFrom(src => ColorPaletteEnum.StringToType(src.Color)));

            // A link row carries no badge fields of its own, so Id, IconType and Color come from
            // the linked Badge.
            CreateMap<BadgeLinks, BadgeForObjectDto>()
                .ForCtorParam(ctorParamName: nameof(BadgeForObjectDto.Id), map => map.MapFrom(src => src.Badge.BadgeId))
                .ForCtorParam(ctorParamName: nameof(BadgeForObjectDto.IconType), map => map.MapFrom(src => src.Badge.IconType))
                .ForCtorParam(ctorParamName: nameof(BadgeForObjectDto.Color), map => map.MapFrom(src => ColorPaletteEnum.StringToType(src.Badge.Color)));

            // LinkCount is the size of the entity's BadgeLinks collection; a badge with three
            // links maps to LinkCount 3.
            CreateMap<Repository.EntityFrameworkModel.Models.Badges, BadgeDefinitionWithCountDTO>()
                .ForCtorParam(ctorParamName: nameof(BadgeDefinitionWithCountDTO.Id), map => map.MapFrom(src => src.BadgeId))
                .ForCtorParam(ctorParamName: nameof(BadgeDefinitionWithCountDTO.Color), map => map.MapFrom(src => ColorPaletteEnum.StringToType(src.Color)))
                .ForCtorParam(ctorParamName: nameof(BadgeDefinitionWithCountDTO.LinkCount), map => map.MapFrom(src => src.BadgeLinks.Count));

            CreateMap<Repository.EntityFrameworkModel.Models.Badges, BadgeDefinitionDTO>()
                .ForCtorParam(ctorParamName: nameof(BadgeDefinitionDTO.Id), map => map.MapFrom(src => src.BadgeId))
                .ForCtorParam(ctorParamName: nameof(BadgeDefinitionDTO.Color), map => map.MapFrom(src => ColorPaletteEnum.StringToType(src.Color)));

            // Color is copied as the raw stored string here rather than converted through
            // StringToType, so this model's Color holds the database value.
            CreateMap<BadgeLinks, BadgeDefinitionForObjectModel>()
                .ForCtorParam(ctorParamName: nameof(BadgeDefinitionForObjectModel.ObjectId), map => map.MapFrom(src => src.ObjectId))
                .ForCtorParam(ctorParamName: nameof(BadgeDefinitionForObjectModel.ObjectType), map => map.MapFrom(src => src.ObjectType))
                .ForCtorParam(ctorParamName: nameof(BadgeDefinitionForObjectModel.BadgeId), map => map.MapFrom(src => src.Badge.BadgeId))
                .ForCtorParam(ctorParamName: nameof(BadgeDefinitionForObjectModel.IconType), map => map.MapFrom(src => src.Badge.IconType))
                .ForCtorParam(ctorParamName: nameof(BadgeDefinitionForObjectModel.Color), map => map.MapFrom(src => src.Badge.Color))
                .ForCtorParam(ctorParamName: nameof(BadgeDefinitionForObjectModel.Sort), map => map.MapFrom(src => src.Badge.Sort));
        }
    }
}
