/*
 * Accepts the procedure tooltip query only when its id passes the shared valid-id rule and a
 * procedure with that id can be loaded. Otherwise it reports the procedure not-found code and
 * description.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Procedures;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Tooltips.Queries.GetProcedureTooltip
{
    public class GetProcedureTooltipQueryValidator : AbstractValidator<GetProcedureTooltipQuery>
    {
        public GetProcedureTooltipQueryValidator(IUnitOfWork unitOfWork)
        {
            RuleFor(x => x.ObjectId)
                .MustBeValidId()
                .DependentRules(() =>
                {
                    RuleFor(x => x.ObjectId)
                        .MustAsync(async (objectId, cancellation) =>
                        {
                            // Existence is decided by loading the full procedure and testing it
                            // for null. The parameter validator instead uses a dedicated exists
                            // query.
                            return await unitOfWork.ProceduresRepository.GetByIdAsync(objectId, cancellation) is not null;

                        })
                        .WithErrorCode(ProcedureErrors.notFound.Code)
                        .WithMessage(ProcedureErrors.notFound.Description);
                });
        }
    }
}
