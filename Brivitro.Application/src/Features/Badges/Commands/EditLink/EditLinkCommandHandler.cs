/*
 * Updates the comment on a badge link. It loads the link by id, returns notFound as a failure
 * Result when the lookup yields null, and otherwise sets Comment and saves.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Badges.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Base;
using MediatR;
using JetBrains.Annotations;

namespace Brivitro.Application.Features.Badges.Commands.EditLink;

// ReSharper disable once InconsistentNaming
internal class EditLinkCommandHandler : ICommandRequestHandler<EditLinkCommand>
{
	private IUnitOfWork unitOfWork;

	public EditLinkCommandHandler(IUnitOfWork unitOfWork)
	{
		this.unitOfWork = unitOfWork;
	}

	public async Task<Result> Handle(EditLinkCommand request, CancellationToken cancellationToken)
	{
		var badgeLink = await unitOfWork.BadgeLinksRepository.GetLinkById(request.BadgeLinkId, cancellationToken);

		// A missing link yields a failure Result here, and nothing is saved.
		if(badgeLink == null)
		{
			return Result.Failure(BadgeErrors.notFound);
		}
		badgeLink.Comment = request.Comment;

		// Comment is the only field changed, and the save writes it.
		await unitOfWork.SaveChangesAsync(cancellationToken);

		return Result.Success();
	}
}
