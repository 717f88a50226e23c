/*
 * Configures AutoMapper to turn glossary term entities into shared object-reference and asset
 * shapes. The base asset map sets the fields a term lacks (title, schema, parent) to null or
 * false, and fills type, status and source from fixed values, so every term maps as an active,
 * user-sourced term object. The two derived maps reuse that configuration through IncludeBase and
 * each adds one member.
 */
using AutoMapper;
using Brivitro.Persistence.Profiles.Helpers;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Persistence.Profiles.GlossaryEntries;

public class GlossaryEntriesInternalProfile : Profile
{
    /// <summary>
    /// These values are computed once, when the class is first used, and shared by every map below,
    /// so each mapped term carries the same type, status and source strings.
    /// </summary>
    private static readonly string termObjectType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Term);
    private static readonly string activeStatus = ObjectStatusEnum.StatusToShortString(ObjectStatusEnum.ObjectStatus.Actual);
    private static readonly string userSource = UserTypeEnum.TypeToString(UserTypeEnum.UserType.USER);

    public GlossaryEntriesInternalProfile()
    {
        // This produces a lightweight reference that pairs the term id with the term object type
        // string.
        CreateMap<GlossaryTerms, ObjectIdWithType>()
            .ForMember(dest => dest.ObjectId, opt => opt.MapFrom(src => src.TermId))
            .ForMember(dest => dest.ObjectType, opt => opt.MapFrom(src => Convert.ToString(termObjectType)));

        // Name comes from the term's Title, while the model's own Title stays null. Subtype,
        // subtype name and icon come from the term's Type navigation, and DatabaseId becomes
        // DataSourceId.
        CreateMap<GlossaryTerms, BaseAssetModel>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.TermId))
            .ForMember(dest => dest.Name, opt => opt.MapFrom(src => Convert.ToString(src.Title)))
            .ForMember(dest => dest.Title, opt => opt.MapFrom(src => Convert.ToString((string?)null)))
            .ForMember(dest => dest.ShowSchema, opt => opt.MapFrom(src => false))
            .ForMember(dest => dest.Schema, opt => opt.MapFrom(src => Convert.ToString((string?)null)))
            .ForMember(dest => dest.Type, opt => opt.MapFrom(src => Convert.ToString(termObjectType)))
            .ForMember(dest => dest.SubType, opt => opt.MapFrom(src => Convert.ToString(src.Type.Code)))
            .ForMember(dest => dest.SubTypeName, opt => opt.MapFrom(src => Convert.ToString(src.Type.Title)))
            .ForMember(dest => dest.ParentId, opt => opt.MapFrom(src => (int?)null))
            .ForMember(dest => dest.ParentType, opt => opt.MapFrom(src => Convert.ToString((string?)null)))
            .ForMember(dest => dest.Status, opt => opt.MapFrom(src => Convert.ToString(activeStatus)))
            .ForMember(dest => dest.Source, opt => opt.MapFrom(src => Convert.ToString(userSource)))
            .ForMember(dest => dest.IconId, opt => opt.MapFrom(src => src.Type.IconId))
            .ForMember(dest => dest.DataSourceId, opt => opt.MapFrom(src => src.DatabaseId))
            .ForMember(dest => dest.DisplayNameFilter, opt => opt.MapDisplayNameFromGlossaryTerm());

        // This inherits every member rule of the base map and sets Definition to null for all
        // terms.
        CreateMap<GlossaryTerms, AssetWithDefinitionModel>()
            .IncludeBase<GlossaryTerms, BaseAssetModel>()
            .ForMember(dest => dest.Definition, opt => opt.MapFrom(src => Convert.ToString((string?)null)));

        // This inherits the base rules and fills Description from DescriptionPlain.
        CreateMap<GlossaryTerms, BaseAssetModelWithDescription>()
            .IncludeBase<GlossaryTerms, BaseAssetModel>()
            .ForMember(dest => dest.Description, opt => opt.MapFrom(src => Convert.ToString(src.DescriptionPlain)));
    }
}
