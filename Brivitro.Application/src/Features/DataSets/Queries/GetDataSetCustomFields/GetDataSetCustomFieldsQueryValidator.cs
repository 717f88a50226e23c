/*
 * Validates a custom fields query in two stages: the data set id must first pass MustBeValidId,
 * and only then is the repository asked whether a data set with that id exists.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.DataSets.Errors;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.DataSets.Queries.GetDataSetCustomFields;

public class GetDataSetCustomFieldsQueryValidator : AbstractValidator<GetDataSetCustomFieldsQuery>
{
    public GetDataSetCustomFieldsQueryValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(query => query.DataSetId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                RuleFor(query => query.DataSetId)
                    .MustAsync(async (dataSetId, cancellationToken) =>
                    {
                        return await unitOfWork.DataSetsRepository.ExistsAsync(dataSetId, cancellationToken);
                    })
                    .WithErrorCode(DataSetErrors.notFound.Code)
                    .WithMessage(DataSetErrors.notFound.Description);
            });
    }
}
