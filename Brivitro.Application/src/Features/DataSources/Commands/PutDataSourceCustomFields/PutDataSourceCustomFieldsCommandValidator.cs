/*
 * Validates the custom-field command: the data source id must be well formed and must then exist,
 * and the submitted fields are checked with the unit of work and the field value validator
 * factory.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.CustomFields.Services.CustomFieldValue.Interfaces;
using Brivitro.Application.Features.DataSources.Errors;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.DataSources.Commands.PutDataSourceCustomFields;

public class PutDataSourceCustomFieldsCommandValidator : AbstractValidator<PutDataSourceCustomFieldsCommand>
{
    public PutDataSourceCustomFieldsCommandValidator(IUnitOfWork unitOfWork,
        ICustomFieldValueValidatorFactory fieldValueValidatorFactory)
    {
        RuleFor(query => query.DataSourceId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                RuleFor(query => query.DataSourceId)
                    .MustAsync(async (dataSourceId, cancellationToken) =>
                    {
                        return await unitOfWork.DataSourcesRepository.ExistsAsync(dataSourceId, cancellationToken);
                    })
                    .WithErrorCode(DataSourceErrors.notFound.Code)
                    .WithMessage(DataSourceErrors.notFound.Description);
            });
        RuleFor(command => command.CustomFields.Fields)
            .MustBeValid(unitOfWork, fieldValueValidatorFactory);
    }
}
