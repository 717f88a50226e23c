/*
 * Writes a report's custom fields, then fans out follow-up commands through the mediator. The
 * fields are stored first, and the report is then read back as an id-with-type projection. That
 * projection feeds, in this order, the custom field value update, the assigned-user notification
 * and the follower notification.
 */
namespace Brivitro.Application.Features.Reports.Commands.PutReportCustomFields;

using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.CustomFieldValues.Command.MultipleCustomFieldValuesUpdate;
using Brivitro.Application.Features.Notifications.Commands.NotifyAssignedUsers;
using Brivitro.Application.Features.Following.Commands.NotifyFollowers;
using Brivitro.Application.Features.Reports.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using MediatR;

internal class PutReportCustomFieldsCommandHandler : ICommandRequestHandler<PutReportCustomFieldsCommand>
{
    private IUnitOfWork unitOfWork;
    private IMediator mediator;

    public PutReportCustomFieldsCommandHandler(IUnitOfWork unitOfWork, IMediator mediator)
    {
        this.unitOfWork = unitOfWork;
        this.mediator = mediator;
    }

    public async Task<Result> Handle(
        PutReportCustomFieldsCommand request, CancellationToken cancellationToken)
    {
        await this.unitOfWork.ReportsRepository.PutCustomFieldsAsync(request.ReportId, request.CustomFields.Fields,
            cancellationToken);
        // The id-with-type projection is read after the write and used below with the
        // null-forgiving operator, which relies on the validator having already confirmed that the
        // report exists.
        var reportIdWithType = await this.unitOfWork.ReportsRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<Repository.EntityFrameworkModel.QueryMappings.Portal.ObjectIdWithType>(request.ReportId, cancellationToken);

		// Follow-up commands are sent with CancellationToken.None, so cancelling the request after
		// the write does not stop them; their results are never inspected and success is returned
		// regardless.
		await this.mediator.Send(new MultipleCustomFieldValuesUpdateCommand(reportIdWithType!, request.CustomFields), CancellationToken.None);
		await this.mediator.Send(new NotifyAssignedUsersCommand(reportIdWithType!, request.CustomFields), CancellationToken.None);
        await this.mediator.Send(new NotifyFollowersCommand(reportIdWithType!), CancellationToken.None);

        return Result.Success();
    }
}
