/*
 * Applies the same license rule as the keyword gate, but to the search group named by the action's
 * group argument, which is read as a string and parsed before it is mapped to a license
 * functionality.
 */
using Brivitro.AccountLicense.Interfaces;
using Brivitro.Repository.Services.Features.Search.Enums;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes.Licenses;

public class SearchGroupLicenseAttribute : BaseLicenseAttribute
{
    private const string GROUP_PARAMETER_NAME = "group";

    public SearchGroupLicenseAttribute(ILicenseModulesService service) : base(service)
    { }

    protected async override Task<bool> CheckLicense(ActionExecutingContext context, CancellationToken ct)
    {
        var license = await service.GetLicense(ct);

        // The action must declare a parameter named group, since First throws otherwise.
        var parameter = context.ActionDescriptor.Parameters.First(x => x.Name.Equals(GROUP_PARAMETER_NAME));
        var searchGroup = context.ActionArguments[parameter.Name]?.ToString();
        var searchGroupEnum = SearchEnumMapper.ParseSearchGroup(searchGroup);
        // If ParseSearchGroup yields null, reading Value throws instead of refusing the request.
        var mappedFunctionality = SearchEnumMapper.Map(searchGroupEnum!.Value);

        return (mappedFunctionality != Brivitro.LicenseShared.Licenses.Enums.FunctionalityEnum.Functionality.undefined)
            ? license is not null && license.Modules is not null && license.Modules.Any(x => x.FunctionalityValue == mappedFunctionality)
            : true;
    }
}
