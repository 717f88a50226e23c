/*
 * Stores a column's custom fields through the columns repository, then passes the change on
 * through the mediator. In order, and each awaited, it updates related custom field values,
 * notifies assigned users and notifies followers. No save of the unit of work is called here.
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

namespace Brivitro.Application.Features.Columns.Commands.PutColumnCustomFields;

internal class PutColumnCustomFieldsCommandHandler : ICommandRequestHandler<PutColumnCustomFieldsCommand>
{
    private IUnitOfWork unitOfWork;
    private IMediator mediator;

    public PutColumnCustomFieldsCommandHandler(IUnitOfWork unitOfWork, IMediator mediator)
    {
        this.unitOfWork = unitOfWork;
        this.mediator = mediator;
    }

    public async Task<Result> Handle(PutColumnCustomFieldsCommand request, CancellationToken cancellationToken)
    {
        // Only the field list goes to the repository, while the whole collection is handed to the
        // follow-up commands.
        await unitOfWork.ColumnsRepository.PutCustomFieldsAsync(request.ColumnId, request.CustomFields.Fields, cancellationToken);

        // The column id paired with its object type string identifies the column for all three
        // follow-up commands.
        var idWithType = new ObjectIdWithType(
            request.ColumnId,
            SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column));

        await mediator.Send(new MultipleCustomFieldValuesUpdateCommand(idWithType, request.CustomFields));
        // Only this send passes the cancellation token; the other two sends use the default token.
        await mediator.Send(new NotifyAssignedUsersCommand(idWithType, request.CustomFields), cancellationToken);
        // This send is awaited, so the handler returns success only after followers are
        // notified and its errors reach the caller.
        await mediator.Send(new NotifyFollowersCommand(idWithType));

        // The Result values returned by the three sends are not inspected, so success is returned
        // unless a send throws.
        return Result.Success();
    }
}
