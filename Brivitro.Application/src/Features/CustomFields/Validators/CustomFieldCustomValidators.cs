/*
 * Provides FluentValidation extensions that check a custom field command model and limit how many
 * custom fields may exist. The model validator first requires a non-null model. It then applies
 * separate child rule sets for title, type, definition and format, so a failure in one set does
 * not stop the others. The count validator queries the repository asynchronously, so it must be
 * run through FluentValidation's async validation.
 */
using Brivitro.Persistence;
using Brivitro.Persistence.Features.CustomFields.Models;
using FluentValidation;

namespace Brivitro.Application.Features.CustomFields.Validators;

using System;
using System.Linq;
using Application.Common.Tools;
using Application.Features.CustomFields.Errors;
using Helpers.Consts;
using Helpers.CustomFields;
using Shared.Enums;

public static class CustomFieldCustomValidators
{
    public static IRuleBuilderOptions<T, CustomFieldCommandModel> MustBeValidCustomFieldModel<T>(this IRuleBuilder<T, CustomFieldCommandModel> ruleBuilder)
    {
        return ruleBuilder.NotNull()
            .ChildRules(
            customField =>
            {
                // Cascade Stop ends the chain on an empty title. Otherwise the title, lower-cased,
                // is checked against the forbidden names, and then its length is checked against
                // FIELD_TITLE_LENGTH.
                customField.RuleFor(cfModel => cfModel.Title)
                    .Cascade(CascadeMode.Stop)
                    .NotEmpty()
                    .Must(title => !CustomFieldsConsts.forbiddenCustomFieldsNames.Contains(title.ToLower()))
                        .WithErrorCode(CustomFieldErrors.forbiddenTitle.Code).WithMessage(CustomFieldErrors.forbiddenTitle.Description)
                    .Must(title => title.Length <= DictionaryValues.FIELD_TITLE_LENGTH)
                        .WithErrorCode(CustomFieldErrors.titleTooLong.Code).WithMessage(CustomFieldErrors.titleTooLong.Description);
            })
            .ChildRules(
            customField =>
            {
                // A type passes only if converting it to the enum and back gives the identical
                // string, so any string whose round trip changes it is rejected.
                customField.RuleFor(cfModel => cfModel.Type)
                    .NotEmpty()
                    .Must(type => type == CustomFieldTypeEnum.TypeToString(CustomFieldTypeEnum.StringToType(type)));
            })
            .ChildRules(
            customField =>
            {
                // Types that are not definition types must leave Definition empty; for definition
                // types this rule set puts no constraint on it.
                customField.RuleFor(cfModel => cfModel.Definition)
                    .Empty()
                    .When(a => !CustomFieldTypeEnum.IsDefinitionType(a.TypeEnum),
                        ApplyConditionTo.AllValidators);
            })
            .ChildRules(
            customField =>
            {
                // For Date fields the format must be non-empty and listed in
                // CustomFieldDateFormats; for every other type it must be empty. The first When
                // covers every validator before it in the chain, the second covers only Empty.
                customField.RuleFor(cfModel => cfModel.Format)
                    .NotEmpty()
                    .Must(format => CustomFieldDateHelper.CustomFieldDateFormats.Contains(format))
                    .WithErrorCode(CustomFieldErrors.format.Code).WithMessage(CustomFieldErrors.format.Description)
                    .When(a => a.TypeEnum == CustomFieldTypeEnum.CustomFieldType.Date,
                        ApplyConditionTo.AllValidators)
                    .Empty()
                    .When(c => c.TypeEnum != CustomFieldTypeEnum.CustomFieldType.Date,
                        ApplyConditionTo.CurrentValidator);
            }
        );
    }

    public static IRuleBuilderOptions<T, object> CFCountMustBeLessThanMax<T>(this IRuleBuilder<T, object> ruleBuilder, 
        IUnitOfWork unitOfWork)
    {
        return ruleBuilder.NotNull().MustAsync(async (customField, cancellationToken) =>
        {
            var count = await unitOfWork.CustomFieldsRepository.CountAll(cancellationToken);
            // The check depends only on the repository-wide count: with 99 existing fields it
            // passes, with 100 it fails with tooManyCFs.
            return count < 100;
        }).WithErrorCode(CustomFieldErrors.tooManyCFs.Code).WithMessage(CustomFieldErrors.tooManyCFs.Description);
    }
}
