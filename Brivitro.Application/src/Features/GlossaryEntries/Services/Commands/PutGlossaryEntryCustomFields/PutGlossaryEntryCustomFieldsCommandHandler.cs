/*
 * Writes a glossary entry's custom-field values, then sends three follow-up commands through the
 * mediator in order: a bulk custom-field value update, a notice to assigned users and a notice to
 * followers. All three share one object id tagged with the term type.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using MediatR;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Brivitro.Application.Features.CustomFieldValues.Command.MultipleCustomFieldValuesUpdate;
using Brivitro.Application.Features.Notifications.Commands.NotifyAssignedUsers;
using Brivitro.Application.Features.Following.Commands.NotifyFollowers;

namespace Brivitro.Application.Features.GlossaryEntries.Services.Commands.PutGlossaryEntryCustomFields;

internal class PutGlossaryEntryCustomFieldsCommandHandler : ICommandRequestHandler<PutGlossaryEntryCustomFieldsCommand>
{
    private IUnitOfWork unitOfWork;
    private IMediator mediator;

    public PutGlossaryEntryCustomFieldsCommandHandler(IUnitOfWork unitOfWork, IMediator mediator) 
    {
        this.unitOfWork = unitOfWork;
        this.mediator = mediator;
    }

    public async Task<Result> Handle(PutGlossaryEntryCustomFieldsCommand request, CancellationToken cancellationToken)
    {
        // The repository gets only the Fields list, while the follow-up commands get the whole
        // collection.
        await unitOfWork.GlossaryEntriesRepository.PutCustomFieldsAsync(request.GlossaryEntryId, request.CustomFields.Fields, cancellationToken);

        ObjectIdWithType objectIdWithType = new(
            objectId: request.GlossaryEntryId,
            objectType: SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Term));

        // The follow-ups pass CancellationToken.None, so cancelling the request after the values
        // are written does not stop them. Their results are not checked before success is
        // returned.
        await mediator.Send(new MultipleCustomFieldValuesUpdateCommand(objectIdWithType, request.CustomFields), CancellationToken.None);
        await mediator.Send(new NotifyAssignedUsersCommand(objectIdWithType, request.CustomFields), CancellationToken.None);
        // This send is awaited, so the handler returns after followers are notified.
        await mediator.Send(new NotifyFollowersCommand(objectIdWithType), CancellationToken.None);

        return Result.Success();
    }
}
