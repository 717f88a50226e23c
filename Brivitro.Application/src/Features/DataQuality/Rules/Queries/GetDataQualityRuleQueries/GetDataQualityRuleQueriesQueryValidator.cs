/*
 * Validates the rule-queries request. The rule id must be well-formed and must then name an
 * existing rule, the object id and object type must be valid, and the definition type must pass
 * RuleDefinitionHelpers.IsValidDefinitionType.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.DataQuality._Errors;
using Brivitro.DataQuality;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRuleQueries;

public class GetDataQualityRuleQueriesQueryValidator : AbstractValidator<GetDataQualityRuleQueriesQuery>
{
    public GetDataQualityRuleQueriesQueryValidator(IUnitOfWork unitOfWork)
    {
        // DependentRules runs the database existence check only after MustBeValidId passes, so
        // malformed ids never reach the repository. A missing rule reports the rule-not-found
        // error code and description.
        RuleFor(command => command.RuleId)
            .MustBeValidId()
            .DependentRules(() => RuleFor(command => command.RuleId)
                .MustAsync(async (ruleId, cancellationToken)
                    => await unitOfWork.DataQualityRulesRepository.ExistsAsync(ruleId, cancellationToken))
                .WithErrorCode(DataQualityRuleErrors.notFound.Code)
                .WithMessage(DataQualityRuleErrors.notFound.Description));
        
        RuleFor(command => command.ObjectId)
            .MustBeValidId();
        
        RuleFor(command => command.ObjectType)
            .MustBeValidObjectType();
        
        RuleFor(command => command.DefinitionType)
            .Must(RuleDefinitionHelpers.IsValidDefinitionType);
    }
}
