/*
 * Builds paged menu trees for one tree type by handing node loading to a dynamic tree service and
 * id parsing to a parser, both chosen by that type in the constructor. Each request parses the
 * expanded-node ids, applies a default limit of 100 when none is set and collects nodes. It then
 * reads the service's VisibleObjectsCount and ForcedExpandedNodesIDs, so those are read only after
 * the child loads finish. The caller's TreeParameters object is changed along the way.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Menus;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.Menus.Tools;
using System.Linq;
using static Brivitro.Repository.Services.Features.Menus.Enums.DataDictionaryFiltersEnum;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.Features.Menus.TreeOptimizing;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Persistence;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.Menus.Factories;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.Services;

public class OptimizedTreeService : BaseService
{
    /// <summary>
    /// Page size used when the caller leaves Limit null.
    /// </summary>
    private const int DEFAULT_LIMIT = 100;

    private readonly BaseNodeServiceOperations operations;
    private readonly IIdStringParser parser;
    private readonly IDynamicMenuTreeService nodesService;

    public OptimizedTreeService(
        RepositoryDbContext repositoryContext,
        MenuTreeType optimizedTreeEnum,
        ICurrentUserService currentUserService,
        IUnitOfWork unitOfWork
    ) : base(repositoryContext)
    {
        operations = new BaseNodeServiceOperations();
        nodesService = DynamicTreeServiceFactory.Get(repositoryContext, optimizedTreeEnum,
            currentUserService, unitOfWork);
        parser = MenuTreeIdStringParserFactory.Get(optimizedTreeEnum);
    }

    public Task<List<MenuNodeDTO>> GetRootObjects(bool fetchEditPermission, CancellationToken ct = default)
    {
        return nodesService.GetRootObjects(fetchEditPermission, ct);
    }

    public async Task<MenuTreeDTO> GetChildNodesTree(int rootId, TreeParameters<DataDictionaryFilters> treeParameters, CancellationToken ct = default)
    {
        MenuTreeDTO result = new MenuTreeDTO();
        Dictionary<string, List<int>> pairs = parser.Parse(treeParameters.ExpandedNodesIds);
        // The default is written back into treeParameters, so the child loader receives it and the
        // caller sees 100 afterwards.
        if (treeParameters.Limit == null)
        {
            treeParameters.Limit = DEFAULT_LIMIT;
        }

        result.Nodes.AddRange(await nodesService.GetChildObjectsInfo(
            treeParameters,
            rootId,
            pairs,
            ct));

        // Count covers only what the service reports as visible; rootId itself is not counted.
        result.Count += nodesService.VisibleObjectsCount;

        result.ExpandedNodesIds = ExpandedNodesHelper.GetExpandedNodesIDs(treeParameters.ExpandAllNodes, treeParameters.ExpandedNodesIds, nodesService.ForcedExpandedNodesIDs);
        return result;
    }

    public async Task<MenuTreeDTO> GetTree(TreeParameters<DataDictionaryFilters> treeParameters, CancellationToken ct = default)
    {
        Dictionary<string, List<int>> pairs = parser.Parse(treeParameters.ExpandedNodesIds);

        MenuTreeDTO result = new MenuTreeDTO();
        List<MenuNodeDTO> rootObjects = await nodesService.GetRootObjects(treeParameters.FilterByEditPermission, ct);
        List<MenuNodeDTO> rootObjectsClone = rootObjects.ToList(); //for expanded
        // Every root is counted, whether or not it fits on the page.
        result.Count += rootObjects.Count;
        if (treeParameters.Limit == null)
        {
            treeParameters.Limit = DEFAULT_LIMIT;
        }

        for (int i = 0; i < rootObjects.Count; i++)
        {
            // AppendNode decides from the current paging state whether this root belongs on the
            // page; only then is it added and charged against the local limit by 1.
            if (operations.AppendNode(treeParameters))
            {
                result.Nodes.Add(rootObjects[i]);
                operations.ModifyLocalLimit(treeParameters, 1);
            }

            // The offset advances by one for every root, shown or not, so the paging position
            // stays in step across roots.
            operations.ModifyLocalOffset(treeParameters,1);

            // Children are loaded for every root even when the root itself was skipped; every root
            // needs an ObjectId, since a null throws here.
            result.Nodes.AddRange(await nodesService.GetChildObjectsInfo(
                treeParameters,
                rootObjects[i].ObjectId!.Value,
                pairs,
                ct));
        }

        result.Count += nodesService.VisibleObjectsCount;
        // Unlike GetChildNodesTree, this also passes the root node ids when computing the expanded
        // ids.
        result.ExpandedNodesIds = ExpandedNodesHelper.GetExpandedNodesIDs(treeParameters, rootObjectsClone?.Select(x => x.Id), nodesService.ForcedExpandedNodesIDs);
        return result;
    }
}
