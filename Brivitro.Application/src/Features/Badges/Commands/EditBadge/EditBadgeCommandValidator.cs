/*
 * Validates an EditBadgeCommand. It checks the id and that the badge exists, the title's presence,
 * length and uniqueness, the description length, the icon type and the color range, and it
 * requires IsDisplayedOnLink to be true. The database lookups sit inside DependentRules, so they
 * run only when the cheaper rules on the same property pass.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Badges.Errors;
using Brivitro.Persistence;
using FluentValidation;

namespace Brivitro.Application.Features.Badges.Commands.EditBadge;

public class EditBadgeCommandValidator : AbstractValidator<EditBadgeCommand>
{
	public EditBadgeCommandValidator(IUnitOfWork unitOfWork)
	{
		// The existence lookup runs only if the id passes MustBeValidId, so an invalid id never
		// reaches the repository.
		RuleFor(command => command.Id).MustBeValidId()
			.DependentRules(() =>
			{
				RuleFor(command => command.Id)
					.MustAsync(
						async (id, cancellationToken) =>
						{
							var badge = await unitOfWork.BadgesRepository.GetByIdAsync(id, cancellationToken);
							return badge != null;
						});
			});

		// WithErrorCode and WithMessage attach to MaximumLength, the validator just before them,
		// so an empty title reports NotEmpty's default error rather than titleTooLong.
		RuleFor(command => command.Title)
			.NotEmpty()
			.MaximumLength(BadgeConsts.BADGE_TITLE_MAX_LENGTH)
			.WithErrorCode(BadgeErrors.titleTooLong.Code)
			.WithMessage(BadgeErrors.titleTooLong.Description)
			.DependentRules(() =>
			{
				RuleFor(command => command)
					.MustAsync(
						async (command, cancellationToken) =>
						{
							var badge = await unitOfWork.BadgesRepository.GetByTitleAsync(command.Title, cancellationToken);
							// A title already held by the same badge is allowed. Editing badge 5,
							// titled Gold, finds badge 5 and passes; finding badge 7 fails as
							// titleNotUnique.
							return badge == null || badge.BadgeId == command.Id;
						}
					)
					.WithErrorCode(BadgeErrors.titleNotUnique.Code)
					.WithMessage(BadgeErrors.titleNotUnique.Description);
			});

		RuleFor(command => command.Description)
			.MaximumLength(BadgeConsts.BADGE_DESCRIPTION_MAX_LENGTH)
			.WithErrorCode(BadgeErrors.descriptionTooLong.Code)
			.WithMessage(BadgeErrors.descriptionTooLong.Description);

		RuleFor(command => command.IconType)
			.NotEmpty();

		RuleFor(command => command.Color)
			.IsInEnum();

		// Any command with IsDisplayedOnLink set to false is rejected.
		RuleFor(command => command.IsDisplayedOnLink)
			.IsTrue();
	}
}
