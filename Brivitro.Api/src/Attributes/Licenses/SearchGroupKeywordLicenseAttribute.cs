/*
 * Gates keyword search on licensing: the Keyword search group is mapped to a license
 * functionality, and the request passes when that mapping is undefined or the license lists a
 * module with that functionality.
 */
using Brivitro.AccountLicense.Interfaces;
using Brivitro.Repository.Services.Features.Search.Enums;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Brivitro.Api.Attributes.Licenses;
public class SearchGroupKeywordLicenseAttribute : BaseLicenseAttribute
{
    public SearchGroupKeywordLicenseAttribute(ILicenseModulesService service) : base(service)
    {
    }

    protected async override Task<bool> CheckLicense(ActionExecutingContext context, CancellationToken ct)
    {
        var license = await service.GetLicense(ct);

        var mappedFunctionality = SearchEnumMapper.Map(Persistence.Features.Search.SearchGroupEnum.SearchGroup.Keyword);

        // A null license or a null module list counts as unlicensed.
        return (mappedFunctionality != Brivitro.LicenseShared.Licenses.Enums.FunctionalityEnum.Functionality.undefined)
            ? license is not null && license.Modules is not null && license.Modules.Any(x => x.FunctionalityValue == mappedFunctionality)
            : true;
    }
}
