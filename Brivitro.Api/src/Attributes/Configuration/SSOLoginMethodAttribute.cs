/*
 * Lets an SSO login endpoint run only when SSO is enabled in the authentication settings;
 * otherwise the request ends with 405.
 */
using Brivitro.Repository.Services.Features.Configuration.DTO;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using System.Threading.Tasks;

namespace Brivitro.Api.Attributes.Configuration;

public class SSOLoginMethodAttribute : LoginMethodAttribute
{
    public SSOLoginMethodAttribute(ISecuritySettingsService securitySettingsService) : base(securitySettingsService)
    {
    }

    protected override async Task OnActionExecutionAsync(AuthenticationDTO authenticationMethods,
        ActionExecutingContext context,
        ActionExecutionDelegate next)
    {
        // GetValueOrDefault turns a missing setting into false, so SSO is refused unless it is
        // explicitly on.
        if (authenticationMethods.SSO.Value.GetValueOrDefault())
        {
            await next();
        } else
        {
            // Setting Result without calling next keeps the action from running and sends the 405
            // instead.
            context.Result = new StatusCodeResult(STATUS_CODE);

        }
    }
}
