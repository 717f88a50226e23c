/*
 * Stops profiling endpoints from running while profiling is switched off. Before each action it
 * asks the accessibility service whether profiling is enabled, and when it is not, it answers at
 * once instead of calling the action.
 */
using Brivitro.Repository.Services.Features.Profiling.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes.Profiling;

public class ProfilingAccessibilityAttribute : IAsyncActionFilter
{
    private readonly IProfilingAccessibilityService profilingAccessibilityService;

    public ProfilingAccessibilityAttribute(IProfilingAccessibilityService profilingAccessibilityService)
    {
        this.profilingAccessibilityService = profilingAccessibilityService;
    }

    public async Task OnActionExecutionAsync(ActionExecutingContext context,
        ActionExecutionDelegate next)
    {
        var value = await profilingAccessibilityService.IsEnabled();

        if (!value)
        {
            // Responds with 204 No Content rather than forbid, so a disabled feature gives an
            // empty response and not a permission failure.
            context.Result = new NoContentResult();
            return;
        }

        await next();
    }
}
