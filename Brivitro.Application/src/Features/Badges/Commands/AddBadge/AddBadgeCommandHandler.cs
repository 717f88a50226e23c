/*
 * Creates a badge definition from AddBadgeCommand and places it after the current highest sort
 * value. It inserts the badge, saves through the unit of work, and then clears the badge memory
 * cache so that later reads load definitions that include the new badge.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.CommonModels.Enums;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Cache;
using Brivitro.Repository.EntityFrameworkModel.Models;
using MediatR;

namespace Brivitro.Application.Features.Badges.Commands.AddBadge;

using Badges = Brivitro.Repository.EntityFrameworkModel.Models.Badges;

public class AddBadgeCommandHandler : ICommandRequestHandler<AddBadgeCommand>
{
    private IUnitOfWork unitOfWork;
    private IBadgesMemoryCache badgesMemoryCache;

    public AddBadgeCommandHandler(IUnitOfWork unitOfWork, IBadgesMemoryCache badgesMemoryCache)
    {
        this.unitOfWork = unitOfWork;
        this.badgesMemoryCache = badgesMemoryCache;
    }

    public async Task<Result> Handle(AddBadgeCommand request, CancellationToken cancellationToken)
    {
        // Sort is the current maximum plus one, so if the highest existing Sort is 4 the new badge
        // gets 5. Color is stored as the string from TypeToString, which the item builder turns
        // back with StringToType.
        var badges = new Badges()
        {
            Title = request.Title,
            Description = request.Description,
            IconType = request.IconType,
            Color = ColorPaletteEnum.TypeToString(request.Color),
            Sort = await unitOfWork.BadgesRepository.GetMaxSort(cancellationToken) + 1,
            IsDisplayedOnLink = request.IsDisplayedOnLink,
            IsDisplayedOnMenu = request.IsDisplayedOnMenu
        };

        await unitOfWork.BadgesRepository.InsertAsync(badges, cancellationToken);
        await unitOfWork.SaveChangesAsync(cancellationToken);
        // The cache is cleared only after the save succeeds. If the save throws, the cache keeps
        // its current entries.
        badgesMemoryCache.Remove();

        return Result.Success();
    }
}
