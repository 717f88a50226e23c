/*
 * Gives controllers an OkWithSanitization helper. It runs a value through a Sanitizer, which each
 * controller instance creates once, and returns the result as 200 OK.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Services;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;

namespace Brivitro.Api.Controllers.Api.Base;

public class ControllerBase : Microsoft.AspNetCore.Mvc.ControllerBase
{
    private readonly ISanitizer sanitizer;

    public ControllerBase()
    {
        sanitizer = new Sanitizer();
    }

    protected OkObjectResult OkWithSanitization([ActionResultObjectValue] object value)
    {
        var sanitizedValue = sanitizer.SanitizeObject(value);
        return Ok(sanitizedValue);
    }
}
