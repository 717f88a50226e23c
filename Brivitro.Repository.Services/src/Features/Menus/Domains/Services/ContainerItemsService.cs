/*
 * Builds one page of a container's menu tree in which folder rows and item rows share a single
 * sequence. GetItems reads the container's links, then SetFolders loads and orders the folder
 * nodes into two fields that the later steps read, so it has to run before the offset is localised
 * and before folders are pushed. The combined row offset is turned into an item-only offset and
 * the items are queried. They are then mapped to nodes with term codes and workflow statuses,
 * interleaved with their folders and cut to the page limit.
 */
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Helpers.Extensions.CollectionExtension;
using Brivitro.Persistence.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using static Brivitro.Repository.Services.Features.Domains.Enums.ContainerType;
using Brivitro.Repository.Services.Features.GlossaryEntryType.Interfaces;
using Brivitro.Repository.Services.Features.Menus.Domains.Interfaces;
using Brivitro.Repository.Services.Features.Menus.Domains.Tools;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Extensions;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Menus.Domains.Services;

public class ContainerItemsService : IContainerItemsService
{
    private readonly IContainerLinksQueryService containerLinksQueryService;
    private readonly IContainerItemsQueryService containerItemsQueryService;
    private readonly IGlossaryTermTypesRepository glossaryTermTypesQueryService;
    private readonly IWorkflowStatusQueryService workflowStatusQueryService;

    /// <summary>
    /// Folders that remain after dropping those that lie before the offset; SetFolders sets it and
    /// the end of GetItems interleaves it with the items.
    /// </summary>
    private IEnumerable<MenuNodeDTO> foldersToAppend;
    /// <summary>
    /// Every folder for the current links, in object-type order; Folders returns a new list of it,
    /// or null until a GetItems call has reached SetFolders.
    /// </summary>
    private IEnumerable<MenuNodeDTO> totalFolders;
    public IList<MenuNodeDTO> Folders => totalFolders?.ToList();

    public ContainerItemsService(
        IContainerLinksQueryService containerLinksQueryService, 
        IContainerItemsQueryService containerItemsQueryService,
        IGlossaryTermTypesRepository glossaryTermTypesQueryService,
        IWorkflowStatusQueryService workflowStatusQueryService)
    {
        this.containerLinksQueryService = containerLinksQueryService;
        this.containerItemsQueryService = containerItemsQueryService;
        this.glossaryTermTypesQueryService = glossaryTermTypesQueryService;
        this.workflowStatusQueryService = workflowStatusQueryService;
    }

    public async Task<IEnumerable<MenuNodeDTO>> GetItems(int id, ContainerTypeEnum containerType, ContainerTreeParameters treeParameters, CancellationToken ct = default)
    {
        // setting default parameters
        treeParameters = treeParameters ?? new ContainerTreeParameters();
        // Read before the offset is rewritten; a null Offset compares false, so only a positive
        // offset asks for the extra leading element.
        var includeAdditionalElement = treeParameters.Offset > 0;
        treeParameters.Limit = treeParameters?.Limit ?? 100;
        // get links, and skip if links are null or empty
        var links = await containerLinksQueryService.GetLinks(id, containerType, treeParameters, ct);
        if (links.IsNullOrEmpty()) return Enumerable.Empty<MenuNodeDTO>();
        // get the amount of folders to push after and before the offset
        await SetFolders(treeParameters, links, ct);
        // setting local offset, + if we need to include the element before the offset
        treeParameters.Offset = ContainerItemTools.GetLocalOffset(treeParameters, totalFolders);

        // Fetching one item before the page lets PushFolders tell whether the page starts inside a
        // folder that was already shown; the limit grows by one so that the page size stays the
        // same once that item is accounted for.
        if (includeAdditionalElement)
        {
            // offset the offset
            treeParameters.Offset = treeParameters.Offset - 1;
            // add +1 to the limit to take the last element from before
            treeParameters.Limit = treeParameters.Limit + 1;
        }
        // do the query
        var items = await containerItemsQueryService.GetItems(links, treeParameters, ct);
        // With no folders at all the page is returned empty, even if the item query found rows.
        if (!totalFolders.Any()) return Enumerable.Empty<MenuNodeDTO>();

        // fetch dependencies for ui
        var termCodes = await GetTermCodes(ct);

        // map nodes
        var resultNodes = await MapQueryModelsToDtoNodes(items, links.ToList(), termCodes, ct);
        // PushFolders needs to know about the extra leading item so it can drop or regroup it, and
        // the trim that follows uses the caller's limit again by undoing the earlier increment.
        resultNodes = ContainerItemTools.PushFolders(foldersToAppend, resultNodes, includeAdditionalElement);
        resultNodes = ContainerItemTools.LimitResult(resultNodes, includeAdditionalElement ? treeParameters.Limit - 1 : treeParameters.Limit);
        return resultNodes;
    }

    /// <summary>
    /// Must run before GetLocalOffset and PushFolders in GetItems, since both read the fields set
    /// here.
    /// </summary>
    private async Task SetFolders(ContainerTreeParameters treeParameters, IEnumerable<ContainerLink> links, CancellationToken ct)
    {
        var folders =
            (await containerItemsQueryService.GetFolders(links, treeParameters, ct))
            .OrderByObjectType()
            .SelectFolderDTO()
            .ToList();
        // Skips the folders that GetFoldersCountToRemove counts as lying up to the offset, so that
        // only folders from the page onward get pushed.
        foldersToAppend = folders
            ?.Skip(ContainerItemTools.GetFoldersCountToRemove(treeParameters, folders))
            ?.ToList();
        totalFolders = folders;
    }

    private async Task<List<MenuNodeDTO>> MapQueryModelsToDtoNodes(
            List<ContainerTreeQueryModel> queryModels,
            List<ContainerLink> links,
            List<string> termCodes,
            CancellationToken ct = default)
    {
        // Statuses are loaded once per page and handed to SelectDTO together with the links and
        // term codes for every row.
        var workflowStatuses = await workflowStatusQueryService.GetAllStatuses(ct);
        return queryModels.SelectDTO(links, termCodes, workflowStatuses).ToList();
    }

    private async Task<List<string>> GetTermCodes(CancellationToken ct = default)
    {
        var types = await glossaryTermTypesQueryService.GetOrderedTypesAsync(ct);
        // Distinct keeps the first occurrence of each code, so the codes keep the order from
        // GetOrderedTypesAsync without duplicates.
        return types.Select(x => x.Code).Distinct().ToList();
    }
}
