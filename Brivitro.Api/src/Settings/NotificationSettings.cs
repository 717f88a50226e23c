/*
 * Notification settings: two polling intervals in seconds, plus removal of older notifications,
 * enabled by default.
 */
namespace Brivitro.Api.Settings
{
    public class NotificationSettings
    {
        public int CheckNonApiNotificationsIntervalInSeconds { get; set; }
        public bool CanRemoveOlderNotifications { get; set; } = true;
        public int CheckNonApiWorkflowStatusChangesIntervalInSeconds { get; set; }
    }
}
