/*
 * States a notification's linked object can be in: default, deleted, or access forbidden.
 */
namespace Brivitro.Repository.Services.Features.Notifications.Enums;

public enum NotificationLinkedObjectStatus
{
    Default,
    Deleted,
    ForbiddenAccess
}
