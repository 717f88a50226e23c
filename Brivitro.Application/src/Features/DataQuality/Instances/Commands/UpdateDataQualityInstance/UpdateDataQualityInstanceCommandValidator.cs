/*
 * Validates an instance update in stages: the id must be well formed, then the instance must
 * exist, and only then are the parameters checked against its rule. DependentRules keeps the
 * database lookups from running on a bad id.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.DataQuality._Common.Tools;
using Brivitro.Application.Features.DataQuality._Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Features.DataQuality.Rules.Models;
using FluentValidation;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.UpdateDataQualityInstance;

public class UpdateDataQualityInstanceCommandValidator: AbstractValidator<UpdateDataQualityInstanceCommand>
{
	public UpdateDataQualityInstanceCommandValidator(IUnitOfWork unitOfWork)
	{
		RuleFor(command => command.InstanceId).MustBeValidId().DependentRules(() =>
		{
			RuleFor(command => command.InstanceId)
				.MustAsync(async (instanceId, cancellationToken) =>
					await unitOfWork.DataQualityInstancesRepository.ExistsAsync(instanceId, cancellationToken))
				.WithErrorCode(DataQualityInstanceErrors.notFound.Code)
				.WithMessage(DataQualityInstanceErrors.notFound.Description).DependentRules(() =>
				{
					CheckParametersWithRule(unitOfWork);
				});
		});

		// Applies only when SaveFailedRows is true; a null FailedRowsColumnsIds or a null or empty
		// ColumnFields fails, because the chain then yields null or false, never true.
		RuleFor(command => command.FailedRowsColumnsIds)
			.Must(failedRowDataFields => failedRowDataFields?.ColumnFields?.Any() == true)
			.When(command => command.SaveFailedRows)
			.WithErrorCode(DataQualityRuleErrors.invalidColumnsId.Code)
			.WithMessage(DataQualityRuleErrors.invalidColumnsId.Description);
	}

	/// <summary>
	/// Projects the instance to its rule and requires every rule parameter to be supplied by name
	/// with a value DataQualityRuleValidator accepts; supplied names the rule lacks are not
	/// checked.
	/// </summary>
	private void CheckParametersWithRule(IUnitOfWork unitOfWork)
	{
		RuleFor(command => command)
			.MustAsync(async (command, cancellationToken) =>
			{
				var rule = await unitOfWork.DataQualityInstancesRepository.ProjectToFirstOrDefaultAsync<DataQualityDetailedRule>(command.InstanceId, cancellationToken);
				if (rule == null)
				{
					return false;
				}

				// An empty list matches a rule without parameters; a null list skips this exit but
				// still passes, since the loop then has nothing to check.
				if (command.Parameters?.Any() == false && !rule.Parameters.Any())
				{
					return true;
				}

				if (rule.Parameters.Any() && command.Parameters?.Any() != true)
				{
					return false;
				}

				foreach (var ruleParameter in rule.Parameters)
				{
					bool parameterExist = command.Parameters.Select(p => p.Name).Contains(ruleParameter.Name);
					// With duplicate names only the first value is validated. Example: rule
					// parameters A and B with only A supplied fails on B.
					string value = command.Parameters.Where(p => p.Name == ruleParameter.Name).Select(p => p.Value).FirstOrDefault();
					if (!parameterExist || !DataQualityRuleValidator.ValidateValue(ruleParameter, value))
					{
						return false;
					}
				}

				return true;
			})
			.WithErrorCode(DataQualityRuleErrors.invalidParameters.Code)
			.WithMessage(DataQualityRuleErrors.invalidParameters.Description);
	}
}
