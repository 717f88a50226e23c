/*
 * Holds FluentValidation extension methods that let several request validators share the same
 * custom data quality rule checks. Callers pass accessor delegates that pull the relevant fields
 * out of their own request type. Each check is therefore declared once here and registered on the
 * caller's validator.
 */
using Brivitro.Application.Features.DataQuality._Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Features.DataQuality.Rules.Interfaces;
using FluentValidation;

namespace Brivitro.Application.Features.DataQuality._Common.Validations;

public static class DataQualityCustomRuleValidationsExtensions
{
    public static void AddFailedRowsValidation<T>(
        this AbstractValidator<T> validator,
        Func<T, bool> getSaveFailedRows,
        Func<T, int> getFailedRowsLimit
    )
    {
        // The limit rule is registered inside When, so it applies only when SaveFailedRows is
        // true. A limit of zero or less then fails: 0 fails and 1 passes.
        validator.When(getSaveFailedRows, () => validator.RuleFor(x => getFailedRowsLimit(x))
            .GreaterThan(0)
            .WithErrorCode(DataQualityRuleErrors.invalidLimit.Code)
            .WithMessage(DataQualityRuleErrors.invalidLimit.Description));
    }
    public static void AddRuleDefinitionValidation<T>(
        this AbstractValidator<T> validator,
        Func<T, IDataQualityCustomRuleBase> getRuleDefinition
    )
    {
        // Each rule reads through getRuleDefinition, so the delegate is called once per rule, and
        // it must return a non-null definition.
        validator.RuleFor(x => getRuleDefinition(x).Definition)
            .NotEmpty()
            .WithErrorCode(DataQualityRuleErrors.invalidDefinition.Code)
            .WithMessage(DataQualityRuleErrors.invalidDefinition.Description);

        // For Name, Library and Dimension, an empty value and a too-long value report the same
        // error code and message. The length caps come from DataQualityValidationsHelper: 500 for
        // name and 100 each for library and dimension.
        validator.RuleFor(x => getRuleDefinition(x).Name)
            .NotEmpty()
            .WithErrorCode(DataQualityRuleErrors.invalidName.Code)
            .WithMessage(DataQualityRuleErrors.invalidName.Description)
            .MaximumLength(DataQualityValidationsHelper.maxRuleNameLength)
            .WithErrorCode(DataQualityRuleErrors.invalidName.Code)
            .WithMessage(DataQualityRuleErrors.invalidName.Description);
            
        validator.RuleFor(x => getRuleDefinition(x).Library)
            .NotEmpty()
            .WithErrorCode(DataQualityRuleErrors.invalidLibrary.Code)
            .WithMessage(DataQualityRuleErrors.invalidLibrary.Description)
            .MaximumLength(DataQualityValidationsHelper.maxRuleLibraryLength)
            .WithErrorCode(DataQualityRuleErrors.invalidLibrary.Code)
            .WithMessage(DataQualityRuleErrors.invalidLibrary.Description);
            
        validator.RuleFor(x => getRuleDefinition(x).Dimension)
            .NotEmpty()
            .WithErrorCode(DataQualityRuleErrors.invalidDimension.Code)
            .WithMessage(DataQualityRuleErrors.invalidDimension.Description)
            .MaximumLength(DataQualityValidationsHelper.maxRuleDimensionLength)
            .WithErrorCode(DataQualityRuleErrors.invalidDimension.Code)
            .WithMessage(DataQualityRuleErrors.invalidDimension.Description);
    }

    public static IRuleBuilderOptions<T, IDataQualityCustomRuleBase> AddUniqueRuleValidation<T>(
        this AbstractValidator<T> validator,
        IUnitOfWork unitOfWork,
        Func<T, IDataQualityCustomRuleBase> getRuleDefinition
    )
    {
        // Uniqueness is the pair of library and name, checked asynchronously against stored rules.
        // The builder is returned so callers can chain further conditions such as When.
        return validator.RuleFor(x => getRuleDefinition(x))
            .MustAsync(async (rule, cancellationToken) =>
                await unitOfWork.DataQualityRulesRepository.IsRuleUnique(rule.Library, rule.Name, cancellationToken)
            )
            .WithErrorCode(DataQualityRuleErrors.duplicateRule.Code)
            .WithMessage(DataQualityRuleErrors.duplicateRule.Description);
    }
}
