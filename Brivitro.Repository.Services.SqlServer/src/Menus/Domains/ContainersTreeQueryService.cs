/*
 * Builds flat lists of domains and their areas for a menu tree, reading from the repository
 * database context. GetAllContainers loads every domain that the license check allows, together
 * with all of their areas. GetContainers limits the list to one domain type and to what the
 * permission services let the current user see or edit. Both paths turn entities into
 * TreeQueryModel rows and pass them to GetResults, which outputs each domain followed by the areas
 * whose DatabaseId equals that domain's Id. Areas carry ParentAreaId as ParentId, so nesting below
 * the domain level is left to the consumer.
 */
using Brivitro.AccountLicense.Interfaces;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.CommonModels.Models.Features.Domains;
using static Brivitro.CommonModels.Models.Features.Domains.DomainType;
using Brivitro.Persistence.Features.InformationArchitecture.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.Services.Features.Menus.Domains.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using System.Linq.Expressions;
using Brivitro.Persistence.Features.Permissions.Extensions;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.Domains;
using Areas = Brivitro.Repository.EntityFrameworkModel.Models.Areas;

using Domains = Brivitro.Repository.EntityFrameworkModel.Models.Domains;

public class ContainersTreeQueryService : BaseService,
    IContainersTreeQueryService
{
    private readonly IAreaPermissionService areaPermissionService;
    private readonly IDomainQueryProviderService domainQueryProviderService;
    private readonly IVisibleMenuTreeAreasService visibleMenuTreeAreasService;
    private readonly ILicenseModulesService accountLicensesService;

    /// <summary>
    /// ObjectType strings for domain rows and area rows. The methods that take a domainType
    /// parameter hide this field; MapDomains and GetAllContainers read the field itself.
    /// </summary>
    private readonly string domainType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain);
    private readonly string areaType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Area);

    public ContainersTreeQueryService(
        RepositoryDbContext repositoryContext,
        IAreaPermissionService areaPermissionService,
        ILicenseModulesService accountLicensesService,
        IDomainQueryProviderService domainQueryProviderService,
        IVisibleMenuTreeAreasService visibleMenuTreeAreasService)
        : base(repositoryContext)
    {
        this.areaPermissionService = areaPermissionService;
        this.accountLicensesService = accountLicensesService;
        this.domainQueryProviderService = domainQueryProviderService;
        this.visibleMenuTreeAreasService = visibleMenuTreeAreasService;
    }

    public async Task<IEnumerable<TreeQueryModel>> GetAllContainers(CancellationToken ct = default)
    {

        // The license result is passed to TakeDataDomainsOnly, so it decides which domains the
        // query keeps.
        var include = await this.accountLicensesService.HasBusinessDomains(ct);
        var domains = await RepositoryContext.Domains
            .TakeDataDomainsOnly(include)
            .Select(x => new TreeQueryModel
            {
                DatabaseId = x.DomainId,
                ObjectType = domainType,
                Id = x.DomainId,
                Title = x.Title,
                Subtype = x.Type
            })
            .OrderBy(x => x.Title)
            .ToListAsync(ct);

        // The ids are materialized as a list so the Contains call below can be translated into a
        // SQL membership filter.
        var domainIds = domains.Select(x => x.Id).ToList();
        // For area rows, DatabaseId holds the owning DomainId rather than the area id, and
        // GetResults uses that value to attach each area to its domain. Subtype is copied from the
        // parent domain's type.
        var areas = await RepositoryContext.Areas
            .Where(x => domainIds.Contains(x.DomainId))
            .Select(x => new TreeQueryModel
            {
                DatabaseId = x.DomainId,
                Id = x.AreaId,
                Title = x.Title,
                ParentId = x.ParentAreaId,
                ObjectType = areaType,
                Subtype = x.Domain.Type
            })
            .OrderBy(x => x.Title)
            .ThenBy(x => x.ParentId)
            .ThenBy(x => x.DatabaseId)
            .ToListAsync(ct);

        return GetResults(domains, areas);
    }

    public async Task<IEnumerable<TreeQueryModel>> GetContainers(DomainTypeEnum domainType, bool fetchEditPermission, CancellationToken ct = default)
    {
        var stringType = DomainType.TypeToString(domainType);

        // Areas are fetched first because their domains come back as a second list, which is
        // merged with the directly visible domains below.
        var (permittedAreasDomains, permittedAreas) = await FetchVisibleAreas(stringType, fetchEditPermission, ct);

        // DistinctBy keeps the first row for each DatabaseId, so the Concat order matters. A
        // domain returned by FetchVisibleDomains (HasEditPermission true or null) wins over the
        // copy derived from its areas (HasEditPermission false, WorkflowStatusId null).
        var domains = (await FetchVisibleDomains(stringType, fetchEditPermission, ct)).Concat(permittedAreasDomains)
            .DistinctBy(x => x.DatabaseId)
            .OrderBy(x => x.Title);

        return GetResults(domains, permittedAreas);
    }

    private async Task<(IEnumerable<TreeQueryModel> areasDomains, IEnumerable<TreeQueryModel> areas)> FetchVisibleAreas(string domainType, bool fetchEditPermission, CancellationToken ct)
    {
        var filteredDomainsQuery = await this.domainQueryProviderService.GetBaseDomainsFilterWithAnyNestedAreaQuery(domain => domain.Type.Equals(domainType), ct);

        // Each area is projected into a new Areas entity with a reduced Domain (id, title and type
        // only), so only the columns that later steps read are loaded.
        var allAreas = await filteredDomainsQuery
            .SelectMany(domain => domain.Areas.Select(x => new Areas
            {
                AreaId = x.AreaId,
                Title = x.Title,
                ParentAreaId = x.ParentAreaId,
                DomainId = x.DomainId,
                WorkflowStatusId = x.WorkflowStatusId,
                Domain = new Domains
                {
                    DomainId = x.Domain.DomainId,
                    Title = x.Domain.Title,
                    Type = x.Domain.Type
                }
            }))
            .OrderBy(x => x.Title)
            .ThenBy(x => x.ParentAreaId)
            .ToListAsync(ct);

        var areaPermissions = await this.areaPermissionService
            .GetObjectsFullPermissionsAsync(allAreas.Select(x => x.AreaId));

        // Edit rights are worked out over all areas. The result is used both to filter areas when
        // edit permission is requested and to set HasEditPermission on every area row.
        var editableAreaIds = this.visibleMenuTreeAreasService.GetEditableMenuAreas(allAreas, areaPermissions);

        // Without the edit flag, all areas are passed as the editable set, so visibility rests on
        // permissions alone.
        var editableAreas = fetchEditPermission ? allAreas.Where(area => editableAreaIds.Contains(area.AreaId)).ToList() : allAreas;

        var areas = await this.visibleMenuTreeAreasService.GetVisibleMenuAreas(allAreas, editableAreas, areaPermissions);
        var areaDomainItems = MapAreas(areas, editableAreaIds);

        // Domains here exist only because one of their areas is visible. They are mapped with
        // HasEditPermission false, so their WorkflowStatusId is blanked.
        var domains = areas.Select(x => x.Domain).DistinctBy(x => x.DomainId);
        return (MapDomains(domains, false), areaDomainItems);
    }

    private async Task<IEnumerable<TreeQueryModel>> FetchVisibleDomains(string domainType, bool fetchEditPermission, CancellationToken ct)
    {
        Expression<Func<Domains, bool>> domainFilter = domain => domain.Type.Equals(domainType);

        var filteredQuery = fetchEditPermission
            ? await this.domainQueryProviderService.GetBaseEditableDomainsQuery(domainFilter, ct)
            : await this.domainQueryProviderService.GetBaseDomainsQuery(domainFilter, ct);

        var domains = await filteredQuery
            .Select(domain => new Domains
            {
                DomainId = domain.DomainId,
                Type = domain.Type,
                Title = domain.Title,
                WorkflowStatusId = domain.WorkflowStatusId
            })
            .ToListAsync(ct);

        // True means the domains came from the editable query. Null means edit rights were not
        // checked.
        var hasEditPermission = fetchEditPermission ? true : (bool?)null;

        return MapDomains(domains, hasEditPermission);
    }

    private IEnumerable<TreeQueryModel> MapAreas(IEnumerable<Areas> areas, IEnumerable<int> editableAreas)
    {
        // The mapping is deferred, so it runs again each time the sequence is enumerated,
        // including once per domain inside GetResults.
        return areas.Select(area =>
        {
            var hasEditPermission = editableAreas.Contains(area.AreaId);

            return new TreeQueryModel
            {
                DatabaseId = area.DomainId,
                Id = area.AreaId,
                Title = area.Title,
                ParentId = area.ParentAreaId,
                ObjectType = areaType,
                HasEditPermission = hasEditPermission,
                WorkflowStatusId = hasEditPermission ? area.WorkflowStatusId : null
            };
        });
    }

    private IEnumerable<TreeQueryModel> MapDomains(IEnumerable<Domains> domains, bool? hasEditPermission = null)
    {
        return domains.Select(domain => new TreeQueryModel
        {
            DatabaseId = domain.DomainId,
            ObjectType = domainType,
            Id = domain.DomainId,
            Title = domain.Title,
            HasEditPermission = hasEditPermission,
            WorkflowStatusId = hasEditPermission == false ? null : domain.WorkflowStatusId
        });
    }

    private IEnumerable<TreeQueryModel> GetResults(IEnumerable<TreeQueryModel> domains, IEnumerable<TreeQueryModel> areas)
    {
        var result = new List<TreeQueryModel>();

        // The output keeps the order of the domain list. Areas follow their domain in their input
        // order, and areas whose DatabaseId matches no domain are not included.
        foreach (var domain in domains)
        {
            result.Add(domain);
            var children = areas?.Where(x => x.DatabaseId == domain.Id)?.ToList();
            if (children == null || children.Any())
            {
                result.AddRange(children);
            }
        }

        return result;
    }
}
