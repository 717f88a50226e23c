/*
 * Validates AddLinkCommand. The object id and type go through shared validation extensions, and
 * the comment is length-bounded. The badge id must be valid and must also match an existing badge
 * definition.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence;

namespace Brivitro.Application.Features.Badges.Commands.AddLink;

using Errors;
using FluentValidation;

public class AddLinkCommandValidator : AbstractValidator<AddLinkCommand>
{
    public AddLinkCommandValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(addLinkCommand => addLinkCommand.ObjectId)
            .MustBeValidId();

        RuleFor(addLinkCommand => addLinkCommand.ObjectType)
            .MustBeValidObjectType();
        
        RuleFor(addLinkCommand => addLinkCommand.Comment)
            .MaximumLength(BadgeConsts.BADGE_COMMENT_MAX_LENGTH).WithMessage(BadgeErrors.commentTooLong.Description).WithErrorCode(BadgeErrors.commentTooLong.Code);
        
        RuleFor(addLinkCommand => addLinkCommand.BadgeId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                RuleFor(command => command.BadgeId)
                    .MustAsync(async (badgeId, cancellationToken) =>
                    {
                        // Every badge definition is loaded and then searched in memory, so the
                        // cost of this check grows with the number of badges.
                        var badgeDefinitions = await unitOfWork.BadgesRepository.GetBadgeDefinitions(cancellationToken);

                        return badgeDefinitions.Any(badge => badge.BadgeId == badgeId);
                    }).WithMessage(BadgeErrors.notFound.Description).WithErrorCode(BadgeErrors.notFound.Code);
            });
    }
}
