/*
 * Stores a program's custom fields, then reads back the program's id and type and sends three
 * mediator commands: a custom field values update, a notice to assigned users and a notice to
 * followers. The store step runs first. The id and type lookup must come before the three
 * commands, because each of them takes it.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.CustomFieldValues.Command.MultipleCustomFieldValuesUpdate;
using Brivitro.Application.Features.Following.Commands.NotifyFollowers;
using Brivitro.Application.Features.Notifications.Commands.NotifyAssignedUsers;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using MediatR;

namespace Brivitro.Application.Features.Programs.Commands.PutProgramCustomFields;

internal class PutProgramCustomFieldsCommandHandler : ICommandRequestHandler<PutProgramCustomFieldsCommand>
{
    private readonly IUnitOfWork unitOfWork;
    private readonly IMediator mediator;

    public PutProgramCustomFieldsCommandHandler(IUnitOfWork unitOfWork, IMediator mediator)
    {
        this.unitOfWork = unitOfWork;
        this.mediator = mediator;
    }

    public async Task<Result> Handle(PutProgramCustomFieldsCommand request, CancellationToken cancellationToken)
    {
        await this.unitOfWork.ProgramsRepository
            .PutCustomFieldsAsync(request.ProgramId, request.CustomFields.Fields, cancellationToken);

        // The program is read without permission checks and projected only to its id and type.
        var portalAssetMinimal =
            await this.unitOfWork.ProgramsRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<
                ObjectIdWithType>(request.ProgramId, cancellationToken);

        await this.mediator.Send(new MultipleCustomFieldValuesUpdateCommand(portalAssetMinimal, request.CustomFields));

        await this.mediator.Send(new NotifyAssignedUsersCommand(portalAssetMinimal, request.CustomFields));
        await this.mediator.Send(new NotifyFollowersCommand(portalAssetMinimal));

        // Success is returned without inspecting the results of the three sent commands.
        return Result.Success();
    }
}
