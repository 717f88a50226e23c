/*
 * Abstract async action filter that gates login endpoints on the configured authentication
 * settings. OnActionExecutionAsync loads the settings once per request, then hands them, the
 * context and the next delegate to the abstract overload. The overload decides whether to call
 * next and run the action or to set a 405 result instead.
 */
using Brivitro.Repository.Services.Features.Configuration.DTO;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using System;
using System.Threading.Tasks;

namespace Brivitro.Api.Attributes.Configuration;

public abstract class LoginMethodAttribute : IAsyncActionFilter
{
    /// <summary>
    /// 405 Method Not Allowed is the status returned when the requested login method is switched
    /// off.
    /// </summary>
    protected const int STATUS_CODE = 405;
    protected readonly ISecuritySettingsService service;

    public LoginMethodAttribute(ISecuritySettingsService securitySettingsService)
    {
        this.service = securitySettingsService;
    }

    public async Task OnActionExecutionAsync(ActionExecutingContext context,
        ActionExecutionDelegate next)
    {
        // The request-abort token lets the settings lookup stop if the client disconnects.
        AuthenticationDTO authenticationMethods = await service.GetAuthenticationSettings(context.HttpContext.RequestAborted);

        await OnActionExecutionAsync(authenticationMethods, context, next);
    }

    protected abstract Task OnActionExecutionAsync(AuthenticationDTO authenticationDTO,
        ActionExecutingContext context,
        ActionExecutionDelegate next);
}
