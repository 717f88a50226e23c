/*
 * Builds the current user's application menu as an ordered list of top-level items: Home, Steward
 * Hub, the Explore group, then the Manage group. Handle first gathers the user's global
 * permissions and licence flags, then builds each group through ApplicationMenuItemDTOBuilder.
 * GetApplicationMenuResponse.AddToResponse drops any item whose condition is false. Explore's
 * children depend on module licences and on badge definitions from the badges repository. Manage
 * has a fixed shape and is shown only to admins, while Steward Hub needs both its licence and a
 * documentation-edit right.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Menus.Builders;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Application.Features.Menus.Models;
using Brivitro.Application.Features.Permissions.Queries.GetHasAnyAssetPermission;
using Brivitro.AccountLicense.Interfaces;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using MediatR;

using Brivitro.Repository.EntityFrameworkModel.Interfaces;

namespace Brivitro.Application.Features.Menus.Queries.GetApplicationMenu;
internal sealed class GetApplicationMenuQueryHandler : IQueryRequestHandler<GetApplicationMenuQuery, GetApplicationMenuResponse>
{
    private readonly IGlobalPermissionsRepository globalPermissionsRepository;
    private readonly ILicenseModulesService licenseModulesService;
    private readonly IMediator mediator;
    private readonly IUnitOfWork unitOfWork;

    public GetApplicationMenuQueryHandler(
        IGlobalPermissionsRepository globalPermissionsRepository,
        ILicenseModulesService licenseModulesService,
        IMediator mediator,
        IUnitOfWork unitOfWork)
    {
        this.globalPermissionsRepository = globalPermissionsRepository;
        this.licenseModulesService = licenseModulesService;
        this.mediator = mediator;
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<GetApplicationMenuResponse>> Handle(GetApplicationMenuQuery request, CancellationToken cancellationToken)
    {
        var globalPermissions = await globalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);
        var hasStewardHubLicense =
            await licenseModulesService.HasStewardHubModule(cancellationToken);
        // Reuses the global permissions already loaded above, so the per-asset query runs only
        // when the global flag is missing.
        var hasAnyObjectEditPermissions =
            await GetHasAnyObjectEditPermissions(globalPermissions, cancellationToken);

        // Explore is always added. Manage is built even for non-admins and is then discarded by
        // AddToResponse.
        var exploreMenuGroup = await GetExploreGroup(cancellationToken);
        var settingsMenuGroup = GetManageGroup();
        var homeItem =
            new ApplicationMenuItemDTOBuilder(ApplicationMenuItemsEnum.Home)
                .Build();
        var stewardHubItem =
            new ApplicationMenuItemDTOBuilder(
                    ApplicationMenuItemsEnum.StewardHub)
                .Build();

        // The order of the AddToResponse calls is the menu order. Steward Hub needs both flags: a
        // licensed user with no edit right, or an editor without the licence, does not see it.
        return new GetApplicationMenuResponse()
            .AddToResponse(homeItem)
            .AddToResponse(stewardHubItem, hasAnyObjectEditPermissions && hasStewardHubLicense)
            .AddToResponse(exploreMenuGroup)
            .AddToResponse(settingsMenuGroup, globalPermissions.IsAdmin);
    }

    /// <summary>
    /// Awaits the badge definitions and each licence flag one after another, then builds Explore as
    /// a group.
    /// </summary>
    private async Task<ApplicationMenuItemDTO> GetExploreGroup(CancellationToken cancellationToken = default)
    {
        var badgeNodes = await GetBadgeNodes(cancellationToken);
        var hasBusinessDomainLicense =
            await licenseModulesService.HasBusinessDomains(cancellationToken);
        var hasDataQualityLicense =
            await licenseModulesService.HasDataQualityModule(cancellationToken);
        var hasBadgesLicense =
            await licenseModulesService.HasBadgesModule(cancellationToken);
        var hasDataLineageLicense =
            await licenseModulesService.HasDataLineageModule(cancellationToken);

        // KnowledgeBase is added only with the business domain licence. Data Governance and
        // Catalog are always added, though their licensed children may be missing. For example,
        // without the data quality licence Data Governance keeps only Domains and Classifications.
        // Badge items, including All Badges, appear under Catalog only with the badges licence.
        return new ApplicationMenuItemDTOBuilder(
                ApplicationMenuItemsEnum.Explore)
            .SetConfiguration(config =>
            {
                config.IsGroup = true;
            })
            .AppendChild(
                ApplicationMenuItemsEnum
                    .KnowledgeBase,
                hasBusinessDomainLicense)
            .AppendChild(
                new ApplicationMenuItemDTOBuilder(
                        ApplicationMenuItemsEnum.DataGovernance)
                    .AppendChild(ApplicationMenuItemsEnum.DataQuality,
                        hasDataQualityLicense)
                    .AppendChild(ApplicationMenuItemsEnum.Domains)
                    .AppendChild(ApplicationMenuItemsEnum.Classifications)
                    .Build(),
                true)
            .AppendChild(
                new ApplicationMenuItemDTOBuilder(
                        ApplicationMenuItemsEnum.Catalog)
                    .AppendChild(ApplicationMenuItemsEnum.DataLineage,
                        hasDataLineageLicense)
                    .AppendChild(ApplicationMenuItemsEnum.DataSources)
                    .AppendChild(ApplicationMenuItemsEnum.ReportCatalog)
                    .AppendChild(ApplicationMenuItemsEnum.Glossaries)
                    .AppendChild(ApplicationMenuItemsEnum.ReferenceData)
                    .AppendChildren(badgeNodes, hasBadgesLicense)
                    .Build(),
                true)
            .AppendChild(new ApplicationMenuItemDTOBuilder(
                    ApplicationMenuItemsEnum.Dashboards)
                .Build())
            .Build();
    }

    /// <summary>
    /// Manage holds Settings, which has user management, system settings and catalog settings.
    /// Whether Manage is shown is decided by the caller, not here.
    /// </summary>
    private ApplicationMenuItemDTO GetManageGroup()
    {
        return new ApplicationMenuItemDTOBuilder(ApplicationMenuItemsEnum.Manage)
            .SetConfiguration(config =>
            {
                config.IsGroup = true;
            })
            .AppendChild(
                new ApplicationMenuItemDTOBuilder(
                        ApplicationMenuItemsEnum.Settings)
                    .AppendChild(ApplicationMenuItemsEnum
                        .UserManagement)
                    .AppendChild(ApplicationMenuItemsEnum
                        .SystemSettings)
                    .AppendChild(ApplicationMenuItemsEnum
                        .CatalogSettings)
                    .Build(),
                true)
            .Build();
    }

    /// <summary>
    /// Documentation-edit rights count whether they are granted globally or on any single asset.
    /// </summary>
    private async Task<bool> GetHasAnyObjectEditPermissions(IPermissionsFull globalPermissions, CancellationToken cancellationToken)
    {
        // Returns early on the global flag, so the mediator query is sent only when it is needed.
        if (globalPermissions.HasDocumentationEdit)
            return true;

        // Otherwise asks through the mediator whether the user holds the DocumentationEdit role
        // action on any asset, and uses the Value of that result.
        var hasAnyAssetPermission = await mediator.Send(new GetHasAnyAssetPermissionQuery(Persistence.Common.Enums.RoleActionType.RoleAction.DocumentationEdit), cancellationToken);
        return hasAnyAssetPermission.Value;
    }

    /// <summary>
    /// Builds the badge entries for the Catalog section: one Badge item per definition flagged
    /// IsDisplayedOnMenu, carrying that definition's title, icon type and badge id in its
    /// configuration.
    /// </summary>
    private async Task<IEnumerable<ApplicationMenuItemDTO>> GetBadgeNodes(CancellationToken cancellationToken = default)
    {
        var badgeDefinitions = await unitOfWork.BadgesRepository.GetBadgeDefinitions(cancellationToken);

        var allBadges = new ApplicationMenuItemDTOBuilder(ApplicationMenuItemsEnum.AllBadges).Build();
        // The Select is deferred and runs when the list below copies it, so each definition is
        // mapped exactly once.
        var badgeNodes = badgeDefinitions.Where(badgeDefinition => badgeDefinition.IsDisplayedOnMenu)
            .Select(badgeDefinition => 
                new ApplicationMenuItemDTOBuilder(ApplicationMenuItemsEnum.Badge).SetConfiguration(config => 
                {
                    config.DisplayName = badgeDefinition.Title;
                    config.ItemIcon = badgeDefinition.IconType;
                    config.ItemId = badgeDefinition.BadgeId;
                }).Build());

        // The collection initializer appends allBadges after the copied badge items, so All Badges
        // is always last. When no definition is displayed, the list holds only All Badges.
        return new List<ApplicationMenuItemDTO>(badgeNodes)
        {
            allBadges
        };
    }
}
