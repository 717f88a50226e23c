/*
 * Lets an action run only when the license modules service reports the business domains module;
 * otherwise the base filter answers 403.
 */
using Brivitro.AccountLicense.Interfaces;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Api.Attributes.Licenses;

public class BusinessDomainsModuleAttribute : BaseLicenseAttribute
{
    public BusinessDomainsModuleAttribute(ILicenseModulesService service) : base (service) 
    { }

    protected override Task<bool> CheckLicense(ActionExecutingContext context, CancellationToken ct)
    {
        return service.HasBusinessDomains(ct);
    }
}
