/*
 * Two counts: unread notifications and all notifications.
 */
namespace Brivitro.Repository.Services.Features.Notifications.DTO;

public class NotificationsCountDTO
{
    public int UnreadNotifications { get; set; }
    public int AllNotifications { get; set; }
}
