/*
 * Notification as sent back to callers: users, message, group, shown flag, time, linked object
 * status and an optional link.
 */
using Brivitro.CommonModels.Attributes;
using Brivitro.Repository.Services.Features.Notifications.Enums;
using System;

namespace Brivitro.Repository.Services.Features.Notifications.DTO;

public class NotificationDTO
{
    public int Id { get; set; }
    /// <summary>
    /// Nullable, since a notification can lack an initiating user.
    /// </summary>
    public int? InitiatorUserId { get; set; }
    public int NotifiedUserId { get; set; }
    [XSSProtection]
    public string MessageText { get; set; }
    public string MessageGroup { get; set; }
    public bool Show { get; set; }
    [DateTimeUtc]
    public DateTime Time { get; set; }

    public NotificationLinkedObjectStatus LinkedObjectStatus { get; set; }

    public NotificationLinkDTO Link { get; set; }
}
