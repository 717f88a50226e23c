/*
 * Returns the search groups in their defined order and drops BusinessDomain when the account's
 * license lacks business domains. Both methods ask the license service first, then filter what
 * SearchGroupEnum supplies. If SearchGroupEnum returns null, the null-conditional calls pass null
 * back to the caller.
 */
using Brivitro.AccountLicense.Interfaces;
using Brivitro.Persistence.Features.Search;
using Brivitro.Repository.Services.Features.Search.Interfaces;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static Brivitro.Persistence.Features.Search.SearchGroupEnum;


namespace Brivitro.Repository.Services.Features.Search.Services;

public class SearchGroupsService : ISearchGroupsService
{
    private readonly ILicenseModulesService accountLicensesService;

    public SearchGroupsService(ILicenseModulesService accountLicensesService)
    {
        this.accountLicensesService = accountLicensesService;
    }

    public async Task<SearchGroup[]> GetAllInOrder(CancellationToken ct = default)
    {
        var hasBusinessDomains = await accountLicensesService.HasBusinessDomains(ct);

        var focusGroups = SearchGroupEnum.GetAllInOrder()
            ?.AsEnumerable();

        if (!hasBusinessDomains)
        {
            // Where keeps the order of the remaining groups.
            focusGroups = focusGroups?.Where(x => x != SearchGroup.BusinessDomain);
        }

        return focusGroups?.ToArray();
    }

    /// <summary>
    /// The caller's filter runs first, inside SearchGroupEnum.GetInOrder, and the license check is
    /// applied to its result.
    /// </summary>
    public async Task<SearchGroup[]> GetInOrder(Func<SearchGroup, bool> filter, CancellationToken ct = default)
    {
        var hasBusinessDomains = await accountLicensesService.HasBusinessDomains(ct);

        var focusGroups = SearchGroupEnum.GetInOrder(filter)
            ?.AsEnumerable();

        if (!hasBusinessDomains)
        {
            focusGroups = focusGroups?.Where(x => x != SearchGroup.BusinessDomain);
        }

        return focusGroups?.ToArray();
    }
}
