/*
 * Lets an action run only when the license modules service reports the workflows module; otherwise
 * the base filter answers 403.
 */
using Brivitro.AccountLicense.Interfaces;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Api.Attributes.Licenses;

public class WorkflowLicenseAttribute : BaseLicenseAttribute
{
    public WorkflowLicenseAttribute(ILicenseModulesService service) : base (service) 
    { }

    protected override Task<bool> CheckLicense(ActionExecutingContext context, CancellationToken ct)
    {
        return service.HasWorkflowsModule(ct);
    }
}
