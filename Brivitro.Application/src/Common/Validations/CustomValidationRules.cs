/*
 * Adds FluentValidation rule-builder extensions that request validators share: object and database
 * type strings, positive ids, object links built from those rules, domain edit permission, custom
 * field lists and boolean checks. The custom field rule runs in stages under a stop cascade. The
 * list must be non-empty, each name must be well formed, and the names must resolve to stored
 * definitions. Only then is each non-empty value checked against its definition by a validator
 * chosen from the field type.
 */
using static Brivitro.CommonModels.Models.Features.Domains.DomainType;
using FluentValidation;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Shared.Enums;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Application.Features.CustomFields.Services;
using Brivitro.Application.Features.CustomFields.Services.CustomFieldValue.Interfaces;

namespace Brivitro.Application.Common.Validations;

public static class CustomValidationRules
{
    public static IRuleBuilderOptions<T, string> MustBeValidObjectType<T>(this IRuleBuilderInitial<T, string> ruleBuilder)
    {
        // The stop cascade keeps Must from parsing an empty string. The value passes if it parses
        // as an object type or as a database class, and the database-class lookup is told not to
        // throw on a miss.
        return ruleBuilder
            .Cascade(CascadeMode.Stop)
            .NotEmpty()
            .Must(input => SharedObjectTypeEnum.StringToType(input) != null || SharedDatabaseClassEnum.StringToType(input, throwExceptionIfNotFound: false) != null)
            .WithErrorCode("INVALID_OBJECT_TYPE")
            .WithMessage("Invalid object type.");
    }

    public static IRuleBuilderOptions<T, string> MustBeValidDatabaseType<T>(this IRuleBuilderInitial<T, string> ruleBuilder)
    {
        return ruleBuilder
            .Cascade(CascadeMode.Stop)
            .NotEmpty()
            .Must(symbol => SharedDatabaseTypeEnum.StringToType(symbol) != null)
            .WithErrorCode("INVALID_OBJECT_TYPE")
            .WithMessage("Invalid object type.");
    }

    /// <summary>
    /// An id of 0 or below fails with INVALID_ID, so -1 and 0 fail while 1 passes.
    /// </summary>
    public static IRuleBuilderOptions<T, int> MustBeValidId<T>(this IRuleBuilder<T, int> ruleBuilder)
    {
        return ruleBuilder
            .GreaterThan(0)
            .WithErrorCode("INVALID_ID");
    }
    
    public static IRuleBuilderOptions<T, ILink> MustBeValidObjectLink<T>(this IRuleBuilder<T, ILink> ruleBuilder)
    {
        // Each ChildRules block checks one property of the link with the rules above, so an
        // ObjectId of 0 or an empty ObjectType makes the link fail.
        return ruleBuilder
            .NotNull()
            .ChildRules(link =>
            {
                link.RuleFor(x => x.ObjectId).MustBeValidId();
            })
            .ChildRules(link =>
            {
                link.RuleFor(x => x.ObjectType).MustBeValidObjectType();
            });
    }
    
    public static IRuleBuilderOptions<T, DomainTypeEnum> MustSelfEditOrAnyChildren<T>(this IRuleBuilder<T, DomainTypeEnum> ruleBuilder, IDomainPermissionsRepository domainPermissionsRepository)
    {
        // The repository method is passed directly as the async predicate, taking the domain type
        // and a cancellation token. The rule fails when it returns false.
        return ruleBuilder
            .MustAsync(domainPermissionsRepository.HasItselfOrAnyChildrenDocumentationEditAsync)
            .WithErrorCode("HAS_NOT_PERMISSIONS")
            .WithMessage("Do not have permissions to any domain or area.");
    }
    
    public static IRuleBuilderOptions<T, IEnumerable<CustomFieldInfo>> MustBeValid<T>(this IRuleBuilderInitial<T, IEnumerable<CustomFieldInfo>> ruleBuilder, IUnitOfWork unitOfWork,
        ICustomFieldValueValidatorFactory fieldValueValidatorFactory)
    {
        return ruleBuilder
            .Cascade(CascadeMode.Stop)
            .NotEmpty()
            .ChildRules(rule =>
            {
                rule.RuleForEach(fields => fields)
                    .Must((_, customFieldInfo) => CustomFieldNameValidator.Validate(customFieldInfo.Name))
                    .WithMessage((_, customFieldInfo) => ApplicationErrors.InvalidCustomFieldName(customFieldInfo.Name).Description)
                    .WithErrorCode("INVALID_CUSTOM_FIELD_NAME");
            })
            .MustAsync(async (fields, cancellationToken) =>
            {
                // All names are looked up in one call, and the check passes only when the number
                // of definitions returned equals the number of names sent. For example, three
                // names with two definitions found fails.
                var customFieldNames = fields.Select(cf => cf.Name).ToArray();
                var customFields = await unitOfWork.CustomFieldsRepository.GetByFieldNamesAsync(customFieldNames, cancellationToken);

                return customFields.Count == customFieldNames.Length;
            }).WithErrorCode("CUSTOM_FIELD_DEFINITION_NOT_MATCHED")
            .WithMessage("There is no matching definition to specified custom fields.")
            .ChildRules(rule =>
            {
                rule.RuleForEach(fields => fields)
                    .MustAsync(async (field, cancellationToken) =>
                    {
                        // An empty value is accepted without consulting the definition.
                        if (string.IsNullOrEmpty(field.Value))
                        {
                            return true;
                        }
                        // Each field is fetched again by its own name. FirstOrDefault is used
                        // without a null check because, under the stop cascade, this stage runs
                        // only after the count check has passed.
                        var customField = (await unitOfWork.CustomFieldsRepository.GetByFieldNamesAsync(new[] { field.Name }, cancellationToken)).FirstOrDefault();
                        var customFieldType = CustomFieldTypeEnum.StringToType(customField.Type);

                        // The factory picks a validator from the field type and its stored
                        // definition, and that validator's result decides the rule.
                        return await fieldValueValidatorFactory.GetValidator(customFieldType, customField.Definition)
                            .ValidateAsync(field.Value, cancellationToken);
                    })
                    .WithMessage((_, customFieldInfo) => ApplicationErrors.CustomFieldDefinitionNotMatch(customFieldInfo.Name, customFieldInfo.Value).Description)
                    .WithErrorCode("CUSTOM_FIELD_DEFINITION_NOT_MATCHED");
            });
    }

    public static IRuleBuilderOptions<T, bool> IsTrue<T>(this IRuleBuilder<T, bool> ruleBuilder)
    {
        // Thin wrappers over Equal that read more plainly in rule chains.
        return ruleBuilder.Equal(true);
    }
    
    public static IRuleBuilderOptions<T, bool> IsFalse<T>(this IRuleBuilder<T, bool> ruleBuilder)
    {
        return ruleBuilder.Equal(false);
    }
}
