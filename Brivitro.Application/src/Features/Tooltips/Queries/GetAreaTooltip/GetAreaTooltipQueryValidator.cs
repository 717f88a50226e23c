/*
 * Validates an area tooltip query: the object id must first pass the shared id check, and only
 * then, through DependentRules, is the area repository asked whether the area exists, failing with
 * the area not-found code and message.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Areas.Errors;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Tooltips.Queries.GetAreaTooltip;

public class GetAreaTooltipQueryValidator : AbstractValidator<GetAreaTooltipQuery>
{
  public GetAreaTooltipQueryValidator(IUnitOfWork unitOfWork)
  {
    RuleFor(x => x.ObjectId).MustBeValidId()
      .DependentRules(() =>
      {
        RuleFor(x => x.ObjectId)
          .MustAsync(async (objectId, cancellation) => await unitOfWork.AreasRepository.ExistsAsync(objectId, cancellation))
          .WithErrorCode(AreaErrors.notFound.Code)
          .WithMessage(AreaErrors.notFound.Description);
      });
  }
}
