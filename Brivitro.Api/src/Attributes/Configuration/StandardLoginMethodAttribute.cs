/*
 * Lets a standard login endpoint run only when the login method chosen in the request is enabled.
 * The method is read from the action's loginMethod argument and compared against the AD, SQL and
 * Windows flags in the loaded settings. The e-mailed code method always passes. A refused method
 * gets a 405.
 */
using Brivitro.Repository.Services.Features.Configuration.DTO;
using Brivitro.Repository.Services.Features.Configuration.Enums;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Api.Attributes.Configuration;

public class StandardLoginMethodAttribute : LoginMethodAttribute
{
    private const string LOGIN_METHOD_PARAMETER_NAME = "loginMethod";

    public StandardLoginMethodAttribute(ISecuritySettingsService securitySettingsService) : base(securitySettingsService)
    {
    }

    protected override async Task OnActionExecutionAsync(AuthenticationDTO authenticationMethods,
        ActionExecutingContext context,
        ActionExecutionDelegate next)
    {
        var actionPath = context.HttpContext.Request.Path;
        // Actions using this attribute must declare a parameter named loginMethod; the lookup and
        // cast below rely on it.
        var loginMethodParameter = context.ActionDescriptor.Parameters.FirstOrDefault(x => x.Name.Equals(LOGIN_METHOD_PARAMETER_NAME));
        // The bound argument must be a LoginMethodEnum.Enum value, so the cast succeeds.
        LoginMethodEnum.Enum loginMethod = (LoginMethodEnum.Enum)context.ActionArguments[loginMethodParameter.Name];

        // AD, SQL and Windows each need their setting on, with missing values meaning off. Email
        // (the e-mailed access code, Code) is always allowed, whatever the settings.
        if ((loginMethod == LoginMethodEnum.Enum.ActiveDirectory && authenticationMethods.AD.Value.GetValueOrDefault())
            || (loginMethod == LoginMethodEnum.Enum.SqlServer && authenticationMethods.SQL.Value.GetValueOrDefault())
            || (loginMethod == LoginMethodEnum.Enum.LocalWindows && authenticationMethods.Windows.Value.GetValueOrDefault()
            || loginMethod == LoginMethodEnum.Enum.Code
        ))
        {
            // The action runs only for an allowed method.
            await next();
            // Returning here keeps the 405 below from overwriting the action's result.
            return;
        }

        // Every other case ends here; for example, SqlServer with the SQL value null gives false
        // from GetValueOrDefault, so the request gets 405.
        context.Result = new StatusCodeResult(STATUS_CODE);

    }
}
