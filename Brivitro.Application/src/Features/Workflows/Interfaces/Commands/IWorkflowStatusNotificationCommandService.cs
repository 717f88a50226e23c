/*
 * Declares one asynchronous operation that sends the notifications described by a
 * SendNotificationsCommand.
 */
using Brivitro.Application.Features.Workflows.Models.Commands;

namespace Brivitro.Application.Features.Workflows.Interfaces.Commands;

public interface IWorkflowStatusNotificationCommandService
{
    Task SendNotifications(SendNotificationsCommand command);
}
