/*
 * Validates the custom-field command. The data set id must first pass MustBeValidId, and only then
 * is its existence checked against the repository, which reports the data set not-found code and
 * message. The submitted fields are validated separately through MustBeValid.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.CustomFields.Services.CustomFieldValue.Interfaces;
using Brivitro.Application.Features.DataSets.Errors;
using Brivitro.Persistence;

using FluentValidation;

namespace Brivitro.Application.Features.DataSets.Commands.PutDataSetCustomFields;

public class PutDataSetCustomFieldsCommandValidator : AbstractValidator<PutDataSetCustomFieldsCommand>
{
	public PutDataSetCustomFieldsCommandValidator(IUnitOfWork unitOfWork, ICustomFieldValueValidatorFactory fieldValueValidatorFactory)
	{
		RuleFor(query => query.DataSetId)
			.MustBeValidId()
			.DependentRules(() =>
			{
				RuleFor(query => query.DataSetId)
					.MustAsync(async (dataSetId, cancellationToken) => await unitOfWork.DataSetsRepository.ExistsAsync(dataSetId, cancellationToken))
					.WithErrorCode(DataSetErrors.notFound.Code)
					.WithMessage(DataSetErrors.notFound.Description);
			});

		RuleFor(command => command.CustomFields.Fields)
			.MustBeValid(unitOfWork, fieldValueValidatorFactory);
	}
}
