/*
 * Serves the current user's notification settings over an authenticated GET, passing the lookup to
 * the injected read service and returning its result as 200.
 */
using Brivitro.Repository.Services.Features.Notifications.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Api.Controllers.Api.Notifications;

[Authorize]
[ApiController]
[Route("api/[controller]")]
public class NotificationsSettingsController: ControllerBase
{
    private readonly INotificationsSettingsReadService service;

    public NotificationsSettingsController(INotificationsSettingsReadService notificationsSettingsReadService)
    {
        service = notificationsSettingsReadService;
    }

    [HttpGet("user-notifications-settings")]
    public async Task<IActionResult> GetUserNotificationsSettings()
    {
        // No user id is passed here, so the service has to resolve the user itself.
        var settings = await service.GetCurrentUserNotificationsSettings();
        
        return Ok(settings);
    }
}
