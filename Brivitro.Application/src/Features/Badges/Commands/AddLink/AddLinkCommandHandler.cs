/*
 * Turns an add-link command into a new badge link entity, stores it through the unit of work,
 * saves, and returns the new link's id. Fields are copied from the command, except the license id,
 * which comes from the current user service.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.User;

namespace Brivitro.Application.Features.Badges.Commands.AddLink;

internal sealed class AddLinkCommandHandler : ICommandRequestHandler<AddLinkCommand, AddLinkCommandResponse>
{
    private IUnitOfWork unitOfWork;
    private IBaseCurrentUserService baseCurrentUserService;

    public AddLinkCommandHandler(IUnitOfWork unitOfWork, IBaseCurrentUserService baseCurrentUserService)
    {
        this.unitOfWork = unitOfWork;
        this.baseCurrentUserService = baseCurrentUserService;
    }

    public async Task<Result<AddLinkCommandResponse>> Handle(AddLinkCommand request,
        CancellationToken cancellationToken)
    {
        BadgeLinks newLink = CreateNewLinkFromRequest(request);

        await unitOfWork.BadgeLinksRepository.AddBadgeLink(newLink, cancellationToken);
        // The link id is read only after this save, which is where a database-generated key would
        // be filled in on the entity.
        await unitOfWork.SaveChangesAsync(cancellationToken);

        return Result<AddLinkCommandResponse>.Success(new AddLinkCommandResponse(newLink.BadgeLinkId));
    }

    private BadgeLinks CreateNewLinkFromRequest(AddLinkCommand request)
    {
        // LicenseId is taken from the current user's Id, so the caller cannot choose it through
        // the command.
        return new BadgeLinks()
        {
            ObjectId = request.ObjectId,
            ObjectType = request.ObjectType,
            BadgeId = request.BadgeId,
            Comment = request.Comment,
            LicenseId = baseCurrentUserService.Id
        };
    }
}
