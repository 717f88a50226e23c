/*
 * Picks a custom field value validator from the field type and its definition string.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.CustomFields.Services.CustomFieldValue.Interfaces;
public interface ICustomFieldValueValidatorFactory
{
    ICustomFieldValueValidator GetValidator(CustomFieldTypeEnum.CustomFieldType type, string definition);
}
