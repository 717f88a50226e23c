/*
 * Base for license gates: CheckLicense, given the request's abort token, decides whether a
 * licensed module is present; if so the action runs, otherwise it is answered with 403.
 */
using Brivitro.AccountLicense.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes.Licenses;

public abstract class BaseLicenseAttribute : IAsyncActionFilter
{
    protected readonly ILicenseModulesService service;
    private const int STATUS_CODE = (int)System.Net.HttpStatusCode.Forbidden;

    protected BaseLicenseAttribute(ILicenseModulesService service)
    {
        this.service = service;
    }

    public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
    {
        if (await CheckLicense(context,context.HttpContext.RequestAborted))
        {
            await next();
        }
        else
        {
            // The action doesn't run because next isn't called; no Result is set, so only this
            // status code goes back.
            context.HttpContext.Response.StatusCode = STATUS_CODE;
        }
    }

    protected abstract Task<bool> CheckLicense(ActionExecutingContext context, CancellationToken ct);
}
