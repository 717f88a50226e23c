/*
 * Validates the custom-fields query in two stages: the column id must first pass the shared id
 * rule, and only then is the repository asked whether that column exists.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Columns.Queries.GetColumnCustomFields;

public class GetColumnCustomFieldsQueryValidator : AbstractValidator<GetColumnCustomFieldsQuery>
{
    public GetColumnCustomFieldsQueryValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(query => query.ColumnId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                // Nesting this rule under DependentRules means the database lookup is skipped when
                // the id is already invalid. A missing column is reported with the not-found error
                // code and description from ColumnErrors.
                RuleFor(query => query.ColumnId)
                    .MustAsync(async (columnId, cancellationToken) =>
                        await unitOfWork.ColumnsRepository.ExistsAsync(columnId, cancellationToken)
                    )
                    .WithErrorCode(Features.Columns.Errors.ColumnErrors.notFound.Code)
                    .WithMessage(Features.Columns.Errors.ColumnErrors.notFound.Description);
            });
    }
}
