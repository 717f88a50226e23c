/*
 * Stores custom field values on an area and then fans the change out through the mediator. The
 * repository write comes first. Three commands follow, each keyed by the area's id-and-type pair:
 * one updates custom field values, one notifies assigned users, and one notifies followers. No
 * transaction spans these steps in this handler, so a failure in a later send leaves the earlier
 * write in place.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.CustomFieldValues.Command.MultipleCustomFieldValuesUpdate;
using Brivitro.Application.Features.Following.Commands.NotifyFollowers;
using Brivitro.Application.Features.Notifications.Commands.NotifyAssignedUsers;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using MediatR;

namespace Brivitro.Application.Features.Areas.Commands.PutAreaCustomFields;

internal class PutAreaCustomFieldsCommandHandler : ICommandRequestHandler<PutAreaCustomFieldsCommand>
{
    private IUnitOfWork unitOfWork;
    private IMediator mediator;

    public PutAreaCustomFieldsCommandHandler(IUnitOfWork unitOfWork, IMediator mediator)
    {
        this.unitOfWork = unitOfWork;
        this.mediator = mediator;
    }

    public async Task<Result> Handle(PutAreaCustomFieldsCommand request, CancellationToken cancellationToken)
    {
        await unitOfWork.AreasRepository.PutCustomFieldsAsync(request.AreaId, request.CustomFields.Fields, cancellationToken);

        var objectIdWithType = new ObjectIdWithType(request.AreaId, SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Area)!);
        // Because this send gets CancellationToken.None, cancelling the request does not cancel
        // the custom field value update.
        await mediator.Send(new MultipleCustomFieldValuesUpdateCommand(objectIdWithType, request.CustomFields), CancellationToken.None);
        await mediator.Send(new NotifyAssignedUsersCommand(objectIdWithType, request.CustomFields), cancellationToken);
        // This send is awaited: the handler returns success only after followers have
        // been notified, and failures there reach the caller.
        await mediator.Send(new NotifyFollowersCommand(objectIdWithType), cancellationToken);
        return Result.Success();
    }
}
