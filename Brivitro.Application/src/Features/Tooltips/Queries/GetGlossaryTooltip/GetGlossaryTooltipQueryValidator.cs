/*
 * Rejects a glossary tooltip query whose id is not a valid id or is unknown to
 * GlossariesRepository, reporting the data source not-found error code and message.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.DataSources.Errors;
using Brivitro.Persistence;
using FluentValidation;
using System;

namespace Brivitro.Application.Features.Tooltips.Queries.GetGlossaryTooltip
{
    public class GetGlossaryTooltipQueryValidator : AbstractValidator<GetGlossaryTooltipQuery>
    {
        public GetGlossaryTooltipQueryValidator(IUnitOfWork unitOfWork)
        {
            // DependentRules runs the existence check only after MustBeValidId passes, so
            // malformed ids never trigger a repository call.
            RuleFor(x => x.ObjectId).MustBeValidId()
                .DependentRules(() =>
                {
                    RuleFor(x => x.ObjectId).MustAsync(async (objectId, cancellation) =>
                    {
                        return await unitOfWork.GlossariesRepository.ExistsAsync(objectId, cancellation);
                    }).WithErrorCode(DataSourceErrors.notFound.Code).WithMessage(DataSourceErrors.notFound.Description);
                });
        }
    }
}
