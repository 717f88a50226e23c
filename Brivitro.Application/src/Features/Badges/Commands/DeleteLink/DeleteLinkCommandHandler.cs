/*
 * Deletes a badge link by loading it by id, handing it to the repository for removal and saving
 * the unit of work, then reports success.
 */
using MediatR;
using JetBrains.Annotations;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Base;

namespace Brivitro.Application.Features.Badges.Commands.DeleteLink;

// ReSharper disable once InconsistentNaming
internal class DeleteLinkCommandHandler : ICommandRequestHandler<DeleteLinkCommand>
{
	private IUnitOfWork unitOfWork;

	public DeleteLinkCommandHandler(IUnitOfWork unitOfWork)
	{
		this.unitOfWork = unitOfWork;
	}

	public async Task<Result> Handle(DeleteLinkCommand request, CancellationToken cancellationToken)
	{
		var badgeLink = await unitOfWork.BadgeLinksRepository.GetLinkById(request.BadgeLinkId, cancellationToken);

		// The removal and the save go through the same unit of work, so the save on the next line
		// writes the removal.
		unitOfWork.BadgeLinksRepository.RemoveBadgeLink(badgeLink);
		await unitOfWork.SaveChangesAsync(cancellationToken);

		// Success is returned once the save completes; an exception from the save propagates
		// instead of becoming a failure Result.
		return Result.Success();
	}
}
