/*
 * Saves a domain's custom fields, then passes the change on to other features through the
 * mediator. The repository write comes first. Then one shared domain reference goes, with the
 * fields, to the value-update command and to the assigned-user notification, and finally to the
 * follower notification. Each call is awaited before the next starts.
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

namespace Brivitro.Application.Features.Domains.Commands.PutDomainCustomFields;

internal class PutDomainCustomFieldsCommandHandler
    : ICommandRequestHandler<PutDomainCustomFieldsCommand>
{
    private IUnitOfWork unitOfWork;
    private IMediator mediator;

    public PutDomainCustomFieldsCommandHandler(IUnitOfWork unitOfWork, IMediator mediator)
    {
        this.unitOfWork = unitOfWork;
        this.mediator = mediator;
    }

    public async Task<Result> Handle(PutDomainCustomFieldsCommand request, CancellationToken cancellationToken)
    {
        await unitOfWork.DomainsRepository.PutCustomFieldsAsync(request.DomainId,
            request.CustomFields.Fields, cancellationToken);

        // Built once and reused by all three follow-up commands, so each of them names the same
        // domain.
        var objectIdWithType = new ObjectIdWithType
        {
            ObjectId = request.DomainId,
            ObjectType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain)
        };

        await mediator.Send(new MultipleCustomFieldValuesUpdateCommand(objectIdWithType, request.CustomFields));
        await mediator.Send(new NotifyAssignedUsersCommand(objectIdWithType, request.CustomFields));

        // Followers are notified last and receive only the domain reference, not the field values.
        await mediator.Send(new NotifyFollowersCommand(objectIdWithType));

        return Result.Success();
    }
}
