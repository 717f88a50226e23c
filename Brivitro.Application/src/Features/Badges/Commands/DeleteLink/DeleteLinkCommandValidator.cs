/*
 * Validates a DeleteLinkCommand. The link id must pass the shared id check, and the link must
 * exist with a LicenseId equal to the current user's Id; otherwise the notYours error is reported.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.Badges.Errors;
using Brivitro.Persistence;
using Brivitro.UserContext.Features.User;
using FluentValidation;
using JetBrains.Annotations;

namespace Brivitro.Application.Features.Badges.Commands.DeleteLink;

// ReSharper disable once InconsistentNaming
public class DeleteLinkCommandValidator : AbstractValidator<DeleteLinkCommand>
{
	public DeleteLinkCommandValidator(IUnitOfWork unitOfWork, IBaseCurrentUserService baseCurrentUserService)
	{
		RuleFor(deleteLinkCommand => deleteLinkCommand.BadgeLinkId).MustBeValidId();

		// The rule takes the whole command, so the lookup by BadgeLinkId is tied to a single error
		// code and message.
		RuleFor(addLinkCommand => addLinkCommand)
			.MustAsync(
				async (command, cancellationToken) =>
				{
					var badgeLink = await unitOfWork.BadgeLinksRepository.GetLinkById(command.BadgeLinkId, cancellationToken);

					// A missing link and a link with a different LicenseId both fail here and both
					// report notYours. For example, LicenseId 12 with current user Id 12 passes,
					// and LicenseId 13 fails.
					return badgeLink != null && badgeLink.LicenseId == baseCurrentUserService.Id;
				})
			.WithErrorCode(BadgeErrors.notYours.Code)
			.WithMessage(BadgeErrors.notYours.Description);
	}
}
