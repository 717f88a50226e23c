/*
 * Builds AutoMapper maps from the Tables entity to several read models. The BaseAssetModel map
 * holds the shared member rules. Three derived maps pull those rules in through IncludeBase and
 * add one member each. The ObjectIdWithType and DatabaseIdWithType maps stand alone and copy only
 * identifiers and type.
 */
using AutoMapper;
using Brivitro.Persistence.Profiles.Helpers;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

namespace Brivitro.Persistence.Profiles.DataSets;
public class DataSetsInternalProfile : Profile
{
    /// <summary>
    /// The maps are registered when this profile is added to an AutoMapper configuration, so a
    /// model missing here has no Tables mapping.
    /// </summary>
    public DataSetsInternalProfile()
    {
        CreateMap<Tables, ObjectIdWithType>()
            .ForMember(dest => dest.ObjectId, opt => opt.MapFrom(src => src.TableId))
            .ForMember(dest => dest.ObjectType, opt => opt.MapFrom(src => Convert.ToString(src.ObjectType)));
        // TableId becomes Id and DatabaseId becomes DataSourceId, because AutoMapper's name
        // matching would not pair them.
        CreateMap<Tables, BaseAssetModel>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.TableId))
            .ForMember(dest => dest.Name, opt => opt.MapFrom(src => Convert.ToString(src.Name)))
            .ForMember(dest => dest.Title, opt => opt.MapFrom(src => Convert.ToString(src.Title)))
            .ForMember(dest => dest.ShowSchema, opt => ShowSchemaHelper.MapShowSchemaFromBaseDatabaseObject(opt))
            .ForMember(dest => dest.Schema, opt => opt.MapFrom(src => Convert.ToString(src.Schema)))
            .ForMember(dest => dest.Type, opt => opt.MapFrom(src => Convert.ToString(src.ObjectType)))
            .ForMember(dest => dest.SubType, opt => opt.MapFrom(src => Convert.ToString(src.Subtype)))
            .ForMember(dest => dest.SubTypeName, opt => opt.MapFrom(src => Convert.ToString((string)null)))
            .ForMember(dest => dest.ParentId, opt => opt.MapFrom(src => (int?)null))
            .ForMember(dest => dest.ParentType, opt => opt.MapFrom(src => Convert.ToString(null)))
            .ForMember(dest => dest.Status, opt => opt.MapFrom(src => Convert.ToString(src.Status)))
            .ForMember(dest => dest.Source, opt => opt.MapFrom(src => Convert.ToString(src.Source)))
            .ForMember(dest => dest.IconId, opt => opt.MapFrom(src => (int?)null))
            .ForMember(dest => dest.DataSourceId, opt => opt.MapFrom(src => src.DatabaseId))
            .ForMember(dest => dest.DisplayNameFilter, opt => DisplayNameFilterHelper.MapDisplayNameFromBaseDatabaseObject(opt));

        // IncludeBase reuses every ForMember rule of the BaseAssetModel map, so a change there
        // also changes this map and the next two.
        CreateMap<Tables, TableWithoutPKModel>()
            .IncludeBase<Tables, BaseAssetModel>()
            .ForMember(dest => dest.StatsRowCount, opt => opt.MapFrom(src => src.StatsRowCount));

        CreateMap<Tables, AssetWithDefinitionModel>()
            .IncludeBase<Tables, BaseAssetModel>()
            .ForMember(dest => dest.Definition, opt => opt.MapFrom(src => src.Definition));

        CreateMap<Tables, BaseAssetModelWithDescription>()
            .IncludeBase<Tables, BaseAssetModel>()
            .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.DescriptionPlain));

        CreateMap<Tables, DatabaseIdWithType>()
            .ForMember(dest => dest.Type, opt => opt.MapFrom(src => src.Database.Type))
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.DatabaseId));
    }

}
