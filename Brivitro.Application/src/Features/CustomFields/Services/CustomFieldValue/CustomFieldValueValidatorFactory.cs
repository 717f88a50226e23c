/*
 * Picks the value validator for a custom field type. Only the two closed list types use the
 * definition string, which holds their comma-separated options. The user validator gets the users
 * repository from the unit of work. Text, Hyperlink and Format accept any value. TagsOpen and
 * ListOpen share one length check.
 */
using Brivitro.Application.Features.CustomFields.Services.CustomFieldValue.Interfaces;
using Brivitro.Application.Features.CustomFields.Services.Exceptions;
using Brivitro.Persistence;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.CustomFieldTypeEnum;

namespace Brivitro.Application.Features.CustomFields.Services.CustomFieldValue
{
    internal sealed class CustomFieldValueValidatorFactory : ICustomFieldValueValidatorFactory
    {
        private IUnitOfWork _unitOfWork;

        public CustomFieldValueValidatorFactory(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        public ICustomFieldValueValidator GetValidator(CustomFieldType type, string definition)
        {
            // Each call builds a new validator, and none of them is cached. Any type not listed
            // here throws CustomFieldValidationException. Only the closed list types store the
            // definition, so for every other type it is ignored.
            return type switch
            {
                CustomFieldType.Text => new AlwaysValidCustomFieldValidator(),
                CustomFieldType.ListClosed => new ListClosedCustomFieldValueValidator(definition),
                CustomFieldType.MultiValueListClosed => new MultiValueListClosedCustomFieldValueValidator(definition),
                CustomFieldType.Color => new ColorCustomFieldValidator(),
                CustomFieldType.Integer => new IntegerCustomFieldValueValidator(),
                CustomFieldType.Checkbox => new CheckboxCustomFieldValueValidator(),
                CustomFieldType.Date => new DateCustomFieldValidator(),
                CustomFieldType.TagsOpen => new MaxSizeCustomFieldOpenValidator(),
                CustomFieldType.ListOpen => new MaxSizeCustomFieldOpenValidator(),
                CustomFieldType.Hyperlink => new AlwaysValidCustomFieldValidator(),
                CustomFieldType.User => new UserCustomFieldValidator(_unitOfWork.UsersRepository),
                CustomFieldType.Format => new AlwaysValidCustomFieldValidator(),
                _ => throw new CustomFieldValidationException($"Unknown custom field type: {type}")
            };
        }
    }
}
