/*
 * A disabled notification group name paired with an optional flag.
 */
namespace Brivitro.Repository.Services.Features.Notifications.DTO;

public class NotificationsSettingDTO
{
    public string DisabledNotificationGroup { get; set; }
    public bool? Value { get; set; }
}
