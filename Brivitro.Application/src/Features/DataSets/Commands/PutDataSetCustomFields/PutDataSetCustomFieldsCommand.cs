/*
 * Handles replacing a data set's custom fields. The repository first stores the submitted fields.
 * A projection of the data set's id and type is then read and passed to three follow-up commands.
 * These update the field values, notify assigned users and notify followers, in that order.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Interfaces.Services;
using Brivitro.Application.Features.CustomFieldValues.Command.MultipleCustomFieldValuesUpdate;
using Brivitro.Application.Features.Following.Commands.NotifyFollowers;
using Brivitro.Application.Features.Notifications.Commands.NotifyAssignedUsers;
using Brivitro.Application.Features.Notifications.Services.Interfaces;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

using MediatR;

namespace Brivitro.Application.Features.DataSets.Commands.PutDataSetCustomFields;

public sealed record PutDataSetCustomFieldsCommand(int DataSetId, CustomFieldCollection CustomFields) : ICommandRequest;

internal class PutDataSetCustomFieldsCommandHandler : ICommandRequestHandler<PutDataSetCustomFieldsCommand>
{
	private IUnitOfWork unitOfWork;
	private IMediator mediator;

	public PutDataSetCustomFieldsCommandHandler(IUnitOfWork unitOfWork, IMediator mediator)
	{
		this.unitOfWork = unitOfWork;
		this.mediator = mediator;
	}

	public async Task<Result> Handle(PutDataSetCustomFieldsCommand request, CancellationToken cancellationToken)
	{
		await unitOfWork.DataSetsRepository.PutCustomFieldsAsync(request.DataSetId, request.CustomFields.Fields, cancellationToken);

		// The projection is read after the write, so the follow-up commands get the identity of
		// the data set that was just changed.
		ObjectIdWithType objectIdWithAssetType = await unitOfWork.DataSetsRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<ObjectIdWithType>(request.DataSetId, cancellationToken);

		// Each Send is awaited before the next starts, so an exception thrown by one stops the
		// later sends.
		await mediator.Send(new MultipleCustomFieldValuesUpdateCommand(objectIdWithAssetType, request.CustomFields));
		await mediator.Send(new NotifyAssignedUsersCommand(objectIdWithAssetType, request.CustomFields), cancellationToken);
		await mediator.Send(new NotifyFollowersCommand(objectIdWithAssetType));

		return Result.Success();
	}
}
