/*
 * Registers a two-way AutoMapper map between the custom field value entity and
 * CustomFieldValueDto. The reverse map ignores the CustomField navigation, so entities built from
 * a DTO leave it unset.
 */
using AutoMapper;
using Brivitro.Persistence.Features.CustomFieldsValues.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using CustomFieldsValuesEntity = Brivitro.Repository.EntityFrameworkModel.Models.CustomFieldsValues;

namespace Brivitro.Persistence.Features.CustomFieldsValues.Profiles;

class CustomFieldsValuesProfile : Profile
{
    public CustomFieldsValuesProfile()
    {
        CreateMap<CustomFieldsValuesEntity, CustomFieldValueDto>().ReverseMap()
            .ForMember(dest => dest.CustomField, opt => opt.Ignore());
    }
}
