/*
 * Checks that the count query's instance id is well formed and, only if so, that the instance
 * exists; the existence rule sets no code or message, so FluentValidation's defaults are reported.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.DataQuality.Instances.Queries.GetDataQualityFailedRowCount;

public class GetDataQualityFailedRowCountQueryValidator: AbstractValidator<GetDataQualityFailedRowCountQuery>
{
	public GetDataQualityFailedRowCountQueryValidator(IUnitOfWork unitOfWork)
	{
		RuleFor(query => query.InstanceId)
			.MustBeValidId()
			.DependentRules(() =>
			{
				RuleFor(query => query.InstanceId)
					.MustAsync(async (instanceId, cancellationToken) =>
						await unitOfWork.DataQualityInstancesRepository.ExistsAsync(instanceId, cancellationToken));
			});
	}
}
