/*
 * Stores a data source's custom fields and then spreads the change. It saves the fields through
 * the data source repository and reads back the stored asset to get its id and type. It sends that
 * pair with the fields to the custom-field value update and to the assigned-user notification,
 * then notifies followers. Each step is awaited before the next starts.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.CustomFieldValues.Command.MultipleCustomFieldValuesUpdate;
using Brivitro.Application.Features.Following.Commands.NotifyFollowers;
using Brivitro.Application.Features.Notifications.Commands.NotifyAssignedUsers;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using MediatR;

namespace Brivitro.Application.Features.DataSources.Commands.PutDataSourceCustomFields;

internal class PutDataSourceCustomFieldsCommandHandler : ICommandRequestHandler<PutDataSourceCustomFieldsCommand>
{
    private IUnitOfWork unitOfWork;
    private IMediator mediator;

    public PutDataSourceCustomFieldsCommandHandler(IUnitOfWork unitOfWork, IMediator mediator)
    {
        this.unitOfWork = unitOfWork;
        this.mediator = mediator;
    }

    /// <summary>
    /// Order matters: the fields are saved first, then the object lookup, value update and
    /// assigned-user notification run in turn. The followers notification is awaited, so its
    /// failures reach this result.
    /// </summary>
    public async Task<Result> Handle(PutDataSourceCustomFieldsCommand request, CancellationToken cancellationToken)
    {
        await unitOfWork.DataSourcesRepository.PutCustomFieldsAsync(request.DataSourceId, request.CustomFields.Fields, cancellationToken);
        ObjectIdWithType objectIdWithType = await GetObjectIdWithType(request, cancellationToken);
        
        await mediator.Send(new MultipleCustomFieldValuesUpdateCommand(objectIdWithType, request.CustomFields));
        await mediator.Send(new NotifyAssignedUsersCommand(objectIdWithType, request.CustomFields));
        await mediator.Send(new NotifyFollowersCommand(objectIdWithType));

        return Result.Success();
    }

    private async Task<ObjectIdWithType> GetObjectIdWithType(PutDataSourceCustomFieldsCommand request, CancellationToken cancellationToken)
    {
        // Read without the permission-aware path and projected to BaseAssetModel, since only Id
        // and Type are needed here.
        var dataSource = await unitOfWork.DataSourcesRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<BaseAssetModel>(
            request.DataSourceId, cancellationToken
        );

        // The request carries only the id, so the type needed by the downstream commands has to
        // come from this stored row.
        return new ObjectIdWithType(dataSource.Id, dataSource.Type);
    }
}
