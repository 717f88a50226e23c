/*
 * Lets an action run only when the license modules service reports the data profiling module;
 * otherwise the base answers 403.
 */
using Brivitro.AccountLicense.Interfaces;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes.Licenses;

public class DataProfilingLicenseAttribute : BaseLicenseAttribute
{
    public DataProfilingLicenseAttribute(ILicenseModulesService service) : base (service) 
    { }

    protected override Task<bool> CheckLicense(ActionExecutingContext context, CancellationToken ct)
    {
        return service.HasDataProfilingModule(ct);
    }
}
