/*
 * Rejects a failed-rows request unless its instance id is well formed and, checked only after that
 * passes, names an existing instance; a missing one is reported with the not-found code and
 * description from DataQualityInstanceErrors.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.DataQuality._Errors;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.DataQuality.Instances.Queries.GetDataQualityFailedRows;

public class GetDataQualityFailedRowsQueryValidator: AbstractValidator<GetDataQualityFailedRowsQuery>
{
	public GetDataQualityFailedRowsQueryValidator(IUnitOfWork unitOfWork)
	{
		RuleFor(query => query.InstanceId).MustBeValidId().DependentRules(() =>
		{
			RuleFor(query => query.InstanceId)
				.MustAsync(async (instanceId, cancellationToken) =>
					await unitOfWork.DataQualityInstancesRepository.ExistsAsync(instanceId, cancellationToken))
				.WithErrorCode(DataQualityInstanceErrors.notFound.Code)
				.WithMessage(DataQualityInstanceErrors.notFound.Description);
		});
	}
}
