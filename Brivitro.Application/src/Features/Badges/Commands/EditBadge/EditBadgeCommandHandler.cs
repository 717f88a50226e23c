/*
 * Applies an edit to a badge. It loads the badge by id, overwrites its title, description, icon
 * type, color and both display flags from the command, and saves. It then clears the badges memory
 * cache so that later reads reflect the change.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.CommonModels.Enums;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Cache;
using Brivitro.Persistence.Features.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using MediatR;
using JetBrains.Annotations;

namespace Brivitro.Application.Features.Badges.Commands.EditBadge;

public class EditBadgeCommandHandler : ICommandRequestHandler<EditBadgeCommand>
{
	private IUnitOfWork unitOfWork;
	private readonly IBadgesMemoryCache badgesMemoryCache;


	public EditBadgeCommandHandler(IUnitOfWork unitOfWork, IBadgesMemoryCache badgesMemoryCache)
	{
		this.unitOfWork = unitOfWork;
		this.badgesMemoryCache = badgesMemoryCache;
	}

	public async Task<Result> Handle(EditBadgeCommand request, CancellationToken cancellationToken)
	{
		var badge = await unitOfWork.BadgesRepository.GetByIdAsync(request.Id, cancellationToken);
		badge.Title = request.Title;
		badge.Description = request.Description;
		badge.IconType = request.IconType;
		// Color is stored as the string produced by ColorPaletteEnum.TypeToString, not as the enum
		// value.
		badge.Color = ColorPaletteEnum.TypeToString(request.Color);
		badge.IsDisplayedOnLink = request.IsDisplayedOnLink;
		badge.IsDisplayedOnMenu = request.IsDisplayedOnMenu;

		// The cache is cleared only after the save completes; if the save throws, the cache is
		// left as it was.
		await unitOfWork.SaveChangesAsync(cancellationToken);
		badgesMemoryCache.Remove();

		return Result.Success();
	}
}
