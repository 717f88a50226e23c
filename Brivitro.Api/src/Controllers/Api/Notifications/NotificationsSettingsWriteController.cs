/*
 * Saves the current user's notification settings: the JSON body is bound to a collection of
 * settings, handed whole to the write service, and the action answers 204 with no body once saving
 * completes.
 */
using Brivitro.Repository.Services.Features.Notifications.DTO;
using Brivitro.Repository.Services.Features.Notifications.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Api.Controllers.Api.Notifications;

[Authorize]
[ApiController]
[Route("api/[controller]")]
public class NotificationsSettingsWriteController: ControllerBase
{
    private readonly INotificationsSettingsWriteService service;

    public NotificationsSettingsWriteController(INotificationsSettingsWriteService notificationsSettingsWriteService)
    {
        service = notificationsSettingsWriteService;
    }

    /// <summary>
    /// This route resolves to api/NotificationsSettingsWrite/user-notifications-settings, which is
    /// distinct from the read endpoint's api/NotificationsSettings path.
    /// </summary>
    [HttpPost("user-notifications-settings")]
    public async Task<IActionResult> PostNotificationsSetting([FromBody] IEnumerable<NotificationsSettingDTO> notificationsSettings, CancellationToken cancellationToken)
    {
        await service.SaveUserNotificationsSetting(notificationsSettings, cancellationToken);
        
        return NoContent();
    }
}
