using AutoMapper;
using Brivitro.CommonModels.Models.Features.CustomFields;
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Repository.EntityFrameworkModel.Models;
using CustomFieldsEntity = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;

namespace Brivitro.Persistence.Features.CustomFields.Profiles;

/// <summary>
/// Custom field definitions to the shapes the portal and the public API read; both projections run as queries
/// (ProjectTo) and on loaded definitions.
/// </summary>
class CustomFieldsProfile : Profile
{
    public CustomFieldsProfile()
    {
        CreateMap<CustomFieldsEntity, CustomFieldSimpleResponse>();

        CreateMap<CustomFieldsEntity, CustomFieldVisibilityModel>();

        // A field is a classification field when any classificator uses it as one of its five fields.
        CreateMap<CustomFieldsEntity, CustomFieldDefinitionResponse>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.CustomFieldId))
            .ForMember(dest => dest.IsClassificationCF, opt => opt.MapFrom(src => src.ClassificatorsCustomField1.Any()
                || src.ClassificatorsCustomField2.Any() || src.ClassificatorsCustomField3.Any()
                || src.ClassificatorsCustomField4.Any() || src.ClassificatorsCustomField5.Any()))
            .ForMember(dest => dest.Visibilities, opt => opt.MapFrom(src => src));

        CreateMap<CustomFieldClasses, CustomFieldClassResponse>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.CustomFieldClassId));

        CreateMap<CustomFieldsEntity, CustomFieldVisibilityResponse>();

        // Values are the comma-separated entries of the definition (the list of a drop-down field).
        CreateMap<CustomFieldsEntity, CustomFieldResponse>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.CustomFieldId))
            .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.FieldName))
            .ForMember(dest => dest.Values, opt => opt.MapFrom(src => src.Definition == null ? null
                : src.Definition.Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries)))
            .ForMember(dest => dest.Class, opt => opt.MapFrom(src => src.CustomFieldClass))
            .ForMember(dest => dest.Visibility, opt => opt.MapFrom(src => src))
            .ForMember(dest => dest.Metadata, opt => opt.MapFrom(src => new MetadataResponse { LastModificationDate = src.LastModificationDate }));
    }
}
