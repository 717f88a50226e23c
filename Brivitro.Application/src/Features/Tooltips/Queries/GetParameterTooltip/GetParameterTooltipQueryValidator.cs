/*
 * Accepts the parameter tooltip query only when its id passes the shared valid-id rule and a
 * parameter with that id exists. A missing parameter reports the parameter not-found code and
 * description.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Parameters.Errors;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Tooltips.Queries.GetParameterTooltip
{
    public class GetParameterTooltipQueryValidator : AbstractValidator<GetParameterTooltipQuery>
    {
        public GetParameterTooltipQueryValidator(IUnitOfWork unitOfWork)
        {
            RuleFor(x => x.ObjectId)
                .MustBeValidId()
                .DependentRules(() =>
                {
                    RuleFor(x => x.ObjectId)
                        .MustAsync(async (objectId, cancellation) =>
                        {
                            return await unitOfWork.ParametersRepository.ExistsAsync(objectId, cancellation);
                        })
                        .WithErrorCode(ParameterErrors.notFound.Code)
                        .WithMessage(ParameterErrors.notFound.Description);
                });
        }
    }
}
