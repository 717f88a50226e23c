/*
 * Allows domain actions by domain type: Enterprise domains always pass, Business domains pass only
 * when the business domains module is licensed, and any other type is refused.
 */
using Brivitro.AccountLicense.Interfaces;
using Brivitro.CommonModels.Models.Features.Domains;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes.Licenses;

public class DomainLicenseAttribute : BaseLicenseAttribute
{
    private const string DOMAIN_TYPE_PARAMETER_NAME = "domainType";

    public DomainLicenseAttribute(ILicenseModulesService service) : base(service)
    {
    }

    protected override async Task<bool> CheckLicense(ActionExecutingContext context, CancellationToken ct)
    {
        var hasModule = await service.HasBusinessDomains(context.HttpContext.RequestAborted);

        var parameter = context.ActionDescriptor.Parameters.First(x => x.Name.Equals(DOMAIN_TYPE_PARAMETER_NAME));
        var domainTypeParam = context.ActionArguments[parameter.Name]?.ToString();
        var type = DomainType.StringToType(domainTypeParam);

        // && binds tighter than ||, so this reads Enterprise || (Business && hasModule); the
        // module lookup above runs even for Enterprise.
        return type == DomainType.DomainTypeEnum.Enterprise || type == DomainType.DomainTypeEnum.Business && hasModule;
    }
}
