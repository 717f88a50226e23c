/*
 * Routes each menu request by MenuTreeType. Optimized and paged calls, and DataDictionary or
 * Reporting root lists, go through an OptimizedTreeService built for that call. In-memory calls
 * wrap the glossary or lookups service, picked by GetMenuTreeService, in an
 * InMemoryMenuServiceManager, and the classification tree has its own manager. None of the methods
 * are async, so an unsupported type throws at the call itself rather than through the returned
 * task.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Menus;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Interfaces;
using Brivitro.Repository.Services.Features.Menus.Tools;
using Brivitro.Repository.Services.Settings;
using Brivitro.Persistence;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.SqlServer.Features.Menus.Factories;
using static Brivitro.Repository.Services.Features.Menus.Enums.DataDictionaryFiltersEnum;
using Brivitro.Repository.Services.Features.Menus.TreeOptimizing;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.Services;

/// <summary>
/// Sends each menu request to the paged tree service or to the in-memory tree service that matches
/// the tree type.
/// </summary>
public class MenusService : BaseService, IMenusService
{
    /// <summary>
    /// Used here only as a constructor argument for each new OptimizedTreeService.
    /// </summary>
    private readonly ICurrentUserService currentUserService;
    /// <summary>
    /// Returned by GetMenuTreeService for ReferencesData.
    /// </summary>
    private readonly ILookupsMenuTreeService lookupsMenuTreeService;
    private readonly IGlossaryEntriesMenuTreeService glossaryEntriesMenuTreeService;
    /// <summary>
    /// Like currentUserService, this is handed to each OptimizedTreeService rather than used
    /// directly.
    /// </summary>
    private readonly IUnitOfWork unitOfWork;

    public MenusService(
        RepositoryDbContext repositoryContext,
        ICurrentUserService currentUserService,
        ILookupsMenuTreeService lookupsMenuTreeService,
        IGlossaryEntriesMenuTreeService glossaryEntriesMenuTreeService,
        IUnitOfWork unitOfWork) : base(repositoryContext)
    {
        this.currentUserService = currentUserService;
        this.lookupsMenuTreeService = lookupsMenuTreeService;
        this.glossaryEntriesMenuTreeService = glossaryEntriesMenuTreeService;
        this.unitOfWork = unitOfWork;
    }

    /// <summary>
    /// appendChildlessRoot is accepted but not passed on.
    /// </summary>
    public Task<MenuTreeDTO> GetOptimizedTree(TreeParameters<DataDictionaryFilters> treeParameters, MenuTreeType optimizedTreeEnum,
        bool appendChildlessRoot, CancellationToken ct = default)
    {
        // A new OptimizedTreeService is built on every call, so its counters and limits never
        // carry over between requests.
        var service = new OptimizedTreeService(RepositoryContext, optimizedTreeEnum, currentUserService, unitOfWork);

        // The task is returned without awaiting it, so any exception from building the service
        // reaches the caller synchronously.
        return service
            .GetTree(
                treeParameters,
                ct
                );
    }

    public Task<List<MenuNodeDTO>> GetRootNodes(
        MenuTreeType treeEnum,
        bool fetchEditPermission,
        bool fetchOnlyWithEditPermission,
        CancellationToken cancellationToken = default)
    {
        switch (treeEnum)
        {
            // Tree and Table roots come from the paged service, which takes no
            // fetchOnlyWithEditPermission flag.
            case MenuTreeType.DataDictionary:
            case MenuTreeType.Reporting:
            {
                // The tree type passed here decides which dynamic node service and id parser the
                // OptimizedTreeService uses.
                var service = new OptimizedTreeService(RepositoryContext, treeEnum, currentUserService, unitOfWork);

                return service
                    .GetRootObjects(
                        fetchEditPermission,
                        cancellationToken
                    );
            }
            case MenuTreeType.Glossaries:
            case MenuTreeType.ReferencesData:
            {
                // Both types share this branch and differ only in which injected service
                // GetMenuTreeService returns.
                return new InMemoryMenuServiceManager(RepositoryContext, GetMenuTreeService(treeEnum))
                    .GetRootObjects(
                        fetchEditPermission,
                        fetchOnlyWithEditPermission,
                        cancellationToken
                    );
            }
            // Any type other than Glossary or LookupData goes through GetMenuTreeService, which
            // throws ArgumentOutOfRangeException for it.
            default:
            {
                // For an unsupported type, GetMenuTreeService throws before the manager is built,
                // so GetRootObjects is never reached.
                return new InMemoryMenuServiceManager(RepositoryContext, GetMenuTreeService(treeEnum))
                    .GetRootObjects(
                        fetchEditPermission,
                        fetchOnlyWithEditPermission,
                        cancellationToken
                    );
            }
        }
    }

    /// <summary>
    /// rootId is the node being expanded, and paging follows the limit and offset in
    /// treeParameters.
    /// </summary>
    public Task<MenuTreeDTO> GetOptimizedChildNodes(
        int rootId,
        TreeParameters<DataDictionaryFilters> treeParameters,
        MenuTreeType treeEnum,
        CancellationToken ct = default)
    {
        // If treeParameters.Limit is null, GetChildNodesTree sets it to 100 on this same object,
        // so the caller's parameters change as well.
        var service = new OptimizedTreeService(RepositoryContext, treeEnum, currentUserService, unitOfWork);

        return service
            .GetChildNodesTree(
                rootId,
                treeParameters,
                ct
                );
    }

    public Task<IEnumerable<MenuNodeDTO>> GetInMemoryTree(MenuTreeType type, CancellationToken ct = default)
    {
        // The type must be Glossaries or ReferencesData, or the GetMenuTreeService call throws
        // before any work starts.
        return new InMemoryMenuServiceManager(RepositoryContext, GetMenuTreeService(type))
            .GetTree(ct);
    }

    public Task<IEnumerable<MenuNodeDTO>> GetDataClassificationTree(CancellationToken ct = default)
    {
        // This tree takes no type and uses no injected menu service, only the shared context.
        return new Features.Menus.Classification.ClassificationMenuServiceManager(RepositoryContext)
            .GetTree(ct);
    }

    public Task<IEnumerable<MenuNodeDTO>> GetInMemoryChildObjects(int id, MenuTreeType type, bool isLinkingTree, CancellationToken ct = default)
    {
        // The same type check as GetInMemoryTree applies, and id and isLinkingTree are passed
        // through unchanged.
        return new InMemoryMenuServiceManager(RepositoryContext, GetMenuTreeService(type))
            .GetChildObjects(id, isLinkingTree, ct);
    }

    /// <summary>
    /// Only Glossary and LookupData have an in-memory service.
    /// </summary>
    private IInMemoryMenuTreeService GetMenuTreeService(MenuTreeType treeEnum)
    {
        // Each supported case returns the instance that was injected, so repeated calls share one
        // service object.
        switch (treeEnum)
        {
            case MenuTreeType.Glossaries:
                return glossaryEntriesMenuTreeService;
            case MenuTreeType.ReferencesData:
                return lookupsMenuTreeService;
        }

        // Reached for every type not matched above, including DataDictionary and Reporting, and
        // the exception names the treeEnum parameter.
        throw new ArgumentOutOfRangeException(nameof(treeEnum));
    }
}
