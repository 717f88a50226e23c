/*
 * Carries an object, a field name and the assigned value that the notification handler inspects.
 */
using Brivitro.Application.Common.Interfaces.Mediator;

namespace Brivitro.Application.Features.CustomFields.Commands.UserAssignedNotification;

public sealed class UserAssignedNotificationCommand : ICommandRequest
{
    public int ObjectId { get; init; }

    public string ObjectType { get; init; }

    public string FieldName { get; init; }

    public string Value { get; init; }
}
