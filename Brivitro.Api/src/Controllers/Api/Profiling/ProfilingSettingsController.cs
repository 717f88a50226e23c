/*
 * Reports whether profiling is enabled, returning a boolean from GET
 * api/ProfilingSettings/is-enabled by asking the injected accessibility service.
 */
using Brivitro.Repository.Services.Features.Profiling.Interfaces;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Api.Controllers.Api.Profiling;

[Route("api/[controller]")]
public class ProfilingSettingsController : ControllerBase
{
    private readonly IProfilingAccessibilityService service;

    public ProfilingSettingsController(IProfilingAccessibilityService profilingAccessibilityService)
    {
        service = profilingAccessibilityService;
    }

    [HttpGet("is-enabled")]
    public async Task<IActionResult> IsProfilingEnabled()
    {
        // A default token is passed, so an aborted request cannot cancel this call.
        bool result = await service.IsEnabled(default(CancellationToken));
        return Ok(result);
    }
}
