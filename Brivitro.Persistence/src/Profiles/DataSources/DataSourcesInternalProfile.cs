/*
 * Registers AutoMapper maps that turn the Databases entity into ids, DTOs and asset models. All
 * maps are declared in the constructor, and AutoMapper reads them when the profile is registered.
 * The BaseAssetModel map holds the shared member setup. The two maps after it pull that setup in
 * through IncludeBase and add one member each. Members that are not configured fall back to
 * AutoMapper's matching by name.
 */
using AutoMapper;
using Brivitro.Persistence.Profiles.Helpers;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Persistence.Profiles.DataSources;

public class DataSourcesInternalProfile : Profile
{
    /// <summary>
    /// Computed once when the type is initialised, so every database mapped to BaseAssetModel gets
    /// the same status, whatever its stored state.
    /// </summary>
    private static readonly string activeStatus
        = ObjectStatusEnum.StatusToShortString(ObjectStatusEnum.ObjectStatus.Actual);
    /// <summary>
    /// Likewise fixed for every mapped database, which is always reported with this source.
    /// </summary>
    private static readonly string dbmsSource = UserTypeEnum.TypeToString(UserTypeEnum.UserType.DBMS);

    public DataSourcesInternalProfile()
    {
        // Only a Class of exactly "GLOSSARY" keeps that type, and the comparison is
        // case-sensitive; "Glossary", null or any other class becomes "DATABASE".
        CreateMap<Databases, ObjectIdWithType>()
            .ForMember(dest => dest.ObjectId, opt => opt.MapFrom(src => src.DatabaseId))
            .ForMember(dest => dest.ObjectType, opt => opt.MapFrom(src => src.Class == "GLOSSARY" ? "GLOSSARY" : "DATABASE"))
            ;

        CreateMap<Databases, Brivitro.CommonModels.Models.Features.DataSources.SimpleDataSourceDTO>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.DatabaseId))
            .ForMember(dest => dest.TypeDisplayName, opt => opt.MapFrom(src => src.Class))
            .ForMember(dest => dest.DisplayName, opt => opt.MapFrom(src => src.Title))
            ;

        // Only Id is set explicitly here; every other member relies on matching names.
        CreateMap<Databases, Brivitro.CommonModels.Models.Features.DataSources.SchemaDataSourceDTO>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.DatabaseId))
            ;

        CreateMap<Databases, Brivitro.CommonModels.Models.DataSources.SimpleDataSourceModel>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.DatabaseId))
            .ForMember(dest => dest.DisplayName, opt => opt.MapFrom(src => src.Title))
            ;

        // A database is mapped as a top-level asset: the parent, schema, title, icon and
        // subtype-name members get fixed empty values. Its Title goes to Name, and DataSourceId
        // repeats its own DatabaseId.
        CreateMap<Databases, BaseAssetModel>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.DatabaseId))
            .ForMember(dest => dest.Name, opt => opt.MapFrom(src => Convert.ToString(src.Title)))
            .ForMember(dest => dest.Title, opt => opt.MapFrom(src => Convert.ToString(null)))
            .ForMember(dest => dest.ShowSchema, opt => opt.MapFrom(src => src.ShowSchema))
            .ForMember(dest => dest.Schema, opt => opt.MapFrom(src => Convert.ToString(null)))
            .ForMember(dest => dest.Type, opt => opt.MapFrom(src => Convert.ToString(src.Class)))
            .ForMember(dest => dest.SubType, opt => opt.MapFrom(src => Convert.ToString(src.Type)))
            .ForMember(dest => dest.SubTypeName, opt => opt.MapFrom(src => Convert.ToString(null)))
            .ForMember(dest => dest.ParentId, opt => opt.MapFrom(src => (int?)null))
            .ForMember(dest => dest.ParentType, opt => opt.MapFrom(src => Convert.ToString(null)))
            .ForMember(dest => dest.Status, opt => opt.MapFrom(src => Convert.ToString(activeStatus)))
            .ForMember(dest => dest.Source, opt => opt.MapFrom(src => Convert.ToString(dbmsSource)))
            .ForMember(dest => dest.IconId, opt => opt.MapFrom(src => (int?)null))
            .ForMember(dest => dest.DataSourceId, opt => opt.MapFrom(src => src.DatabaseId))
            .ForMember(dest => dest.DisplayNameFilter, opt => DisplayNameFilterHelper.MapDisplayNameFromDatabase(opt))
            ;

        // IncludeBase applies every BaseAssetModel rule first, so this map only adds Definition,
        // which always gets an empty value.
        CreateMap<Databases, AssetWithDefinitionModel>()
            .IncludeBase<Databases, BaseAssetModel>()
            .ForMember(dest => dest.Definition, opt => opt.MapFrom(src => Convert.ToString(null)))
            ;

        // This map also inherits the base rules and fills Description from the plain-text
        // description column.
        CreateMap<Databases, BaseAssetModelWithDescription>()
            .IncludeBase<Databases, BaseAssetModel>()
            .ForMember(dest => dest.Description, opt => opt.MapFrom(src => Convert.ToString(src.DescriptionPlain)))
            ;
    }
}
