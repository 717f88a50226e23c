/*
 * Validates AddBadgeCommand before it is handled. The title must be present, within its length
 * limit and not already used by a badge. The description is length-bounded, the icon type must be
 * non-empty, the color must be a defined enum member, and the badge must be displayed on links.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Badges.Errors;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Badges.Commands.AddBadge;

public class AddBadgeCommandValidator : AbstractValidator<AddBadgeCommand>
{
    public AddBadgeCommandValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(command => command.Title)
            .NotEmpty()
            .MaximumLength(BadgeConsts.BADGE_TITLE_MAX_LENGTH).WithMessage(BadgeErrors.titleTooLong.Description).WithErrorCode(BadgeErrors.titleTooLong.Code)
            .DependentRules(() =>
            {
                RuleFor(command => command.Title)
                    .MustAsync(async (title, cancellationToken) =>
                    {
                        // Fails whenever GetByTitleAsync finds an existing badge for this title.
                        return await unitOfWork.BadgesRepository.GetByTitleAsync(title, cancellationToken) == null;
                    }).WithMessage(BadgeErrors.titleNotUnique.Description).WithErrorCode(BadgeErrors.titleNotUnique.Code);
            });
        
        RuleFor(command => command.Description)
            .MaximumLength(BadgeConsts.BADGE_DESCRIPTION_MAX_LENGTH).WithMessage(BadgeErrors.descriptionTooLong.Description).WithErrorCode(BadgeErrors.descriptionTooLong.Code);

        RuleFor(command => command.IconType)
            .NotEmpty();

        // Rejects numeric values cast to the enum that match none of its members.
        RuleFor(command => command.Color)
            .IsInEnum();

        // Requests with IsDisplayedOnLink false are rejected, so every badge added through this
        // command is shown on links.
        RuleFor(command => command.IsDisplayedOnLink)
            .IsTrue();
    }
}
