/*
 * Validates the single-rule query in two stages: the id must first pass the shared id check, and
 * only then is the repository asked whether a rule with that id exists. A missing rule reports the
 * data quality rule not-found code and description.
 */
using Brivitro.Application.Features.DataQuality._Errors;
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRule;

public class GetDataQualityRuleQueryValidator : AbstractValidator<GetDataQualityRuleQuery>
{
    public GetDataQualityRuleQueryValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(x => x.RuleId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                RuleFor(query => query.RuleId)
                    .MustAsync(async (ruleId, cancellationToken) =>
                    {
                        return await unitOfWork.DataQualityRulesRepository.ExistsAsync(ruleId, cancellationToken);
                    })
                    .WithErrorCode(DataQualityRuleErrors.notFound.Code)
                    .WithMessage(DataQualityRuleErrors.notFound.Description);
            });
    }
}
