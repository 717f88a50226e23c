/*
 * Checks a custom-fields query in two stages: the data source ID must first pass MustBeValidId,
 * and only then is the repository asked whether that data source exists.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.DataSources.Errors;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.DataSources.Queries.GetDataSourceCustomFields;

public class GetDataSourceCustomFieldsQueryValidator : AbstractValidator<GetDataSourceCustomFieldsQuery>
{
    public GetDataSourceCustomFieldsQueryValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(query => query.DataSourceId)
                .MustBeValidId()
                .DependentRules(() =>
                {
                    RuleFor(query => query.DataSourceId)
                        .MustAsync(async (dataSourceId, cancellationToken) =>
                        {
                            return await unitOfWork.DataSourcesRepository.ExistsAsync(dataSourceId, cancellationToken);
                        }).WithErrorCode(DataSourceErrors.notFound.Code).WithMessage(DataSourceErrors.notFound.Description);
                });
    }
}
