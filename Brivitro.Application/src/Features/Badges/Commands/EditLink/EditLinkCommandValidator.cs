/*
 * Validates an EditLinkCommand. The link id must pass the shared id check and the comment must
 * stay within BADGE_COMMENT_MAX_LENGTH. The link must also exist with a LicenseId equal to the
 * current user's Id; otherwise notYours is reported.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Badges.Errors;
using Brivitro.Persistence;
using Brivitro.UserContext.Features.User;
using FluentValidation;
using JetBrains.Annotations;

namespace Brivitro.Application.Features.Badges.Commands.EditLink;

// ReSharper disable once InconsistentNaming
public class EditLinkCommandValidator : AbstractValidator<EditLinkCommand>
{
	public EditLinkCommandValidator(IUnitOfWork unitOfWork, IBaseCurrentUserService baseCurrentUserService)
	{
		RuleFor(editLinkCommand => editLinkCommand.BadgeLinkId).MustBeValidId();

		// Only an upper bound is set, so a null, empty or blank comment passes.
		RuleFor(addLinkCommand => addLinkCommand.Comment)
			.MaximumLength(BadgeConsts.BADGE_COMMENT_MAX_LENGTH)
			.WithErrorCode(BadgeErrors.commentTooLong.Code)
			.WithMessage(BadgeErrors.commentTooLong.Description);

		RuleFor(addLinkCommand => addLinkCommand)
			.MustAsync(
				async (command, cancellationToken) =>
				{
					var badgeLink = await unitOfWork.BadgeLinksRepository.GetLinkById(command.BadgeLinkId, cancellationToken);

					// A missing link and a link owned by another LicenseId both fail and both
					// report notYours. For example, LicenseId 12 with user Id 12 passes.
					return badgeLink != null && badgeLink.LicenseId == baseCurrentUserService.Id;
				})
			.WithErrorCode(BadgeErrors.notYours.Code)
			.WithMessage(BadgeErrors.notYours.Description);
	}
}
