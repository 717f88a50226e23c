/*
 * Sends notifications for a batch of workflow status history entries, with an optional
 * cancellation token.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Workflows.Interfaces.Commands;

public interface IWorkflowStatusHistoryNotificationCommandService
{
    Task SendNotifications(IEnumerable<WorkflowStatusHistory> statusHistories, CancellationToken ct = default);
}
