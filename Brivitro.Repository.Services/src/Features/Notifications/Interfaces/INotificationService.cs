/*
 * Declares sending one notification from the current user's login, the feedback id and original
 * text, the following action, and a notification text name.
 */
using System.Threading.Tasks;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.NotificationEnum;

namespace Brivitro.Repository.Services.Features.Notifications.Interfaces;

public interface INotificationService
{
    Task SendNotification(string currentUserLogin, string originalFeedback, int feedbackId, FollowingAction followingAction,
        NotificationTextName notificationTextName);
}
