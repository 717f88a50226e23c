/*
 * Notification categories, with a helper that returns a member's name as its string, so WORKFLOWS
 * gives "WORKFLOWS".
 */
using System;

namespace Brivitro.Repository.Services.Features.Notifications.Enums;

public static class NotificationCategoryEnum
{
    public enum NotificationCategory
    {
        COMMENTS_WATCHED,
        COMMENTS_DIRECT,
        CHANGES_WATCHED,
        CHANGES_DIRECT,
        WORKFLOWS
    }

    public static string GetString(NotificationCategory notificationCategory)
    {
        // Enum.GetName returns null for an undefined value.
        return Enum.GetName(notificationCategory);
    }
}
