/*
 * Builds the level below a root in a dynamic menu tree: for each object type registered for the
 * tree type, it fetches that type's folder node, then, if the folder is expanded for the root,
 * that type's object nodes. Subclasses supply the per-type nodes service through GetNodesService
 * and the top level through GetRootObjects. Folder and object nodes are appended to one shared
 * result list in that order. As nodes are counted or added, the paging offset and limit held in
 * the parameters are adjusted and VisibleObjectsCount grows. That count is never reset here, so it
 * carries across calls on the same instance.
 */
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Menus;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Enums;
using Brivitro.Repository.Services.Features.Menus.Interfaces;
using Brivitro.Repository.Services.Features.Menus.Tools;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.Settings;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.Services
{
    public abstract class BaseDynamicTreeService : BaseMenuTreeService
    {
        protected readonly BaseNodeServiceOperations operations;
        /// <summary>
        /// Maps each object type to its folder identifier, which AddObjects uses as the key into
        /// the expanded-nodes dictionary. ToDictionary throws if two supports report the same
        /// object type.
        /// </summary>
        protected Dictionary<SharedObjectTypeEnum.ObjectType, string> folderMappings;
        protected readonly string rootClass;
        protected readonly ICurrentUserService currentUserService;
        protected MenuTreeType menuTreeType;
        /// <summary>
        /// Running total of nodes visible under expanded folders, summed over every AddObjects and
        /// ModifyTree call on this instance.
        /// </summary>
        public int VisibleObjectsCount { get; set; }

        protected BaseDynamicTreeService(RepositoryDbContext repositoryContext, string rootClass, ICurrentUserService currentUserService)
            : base(repositoryContext)
        {
            // Created up front so that AppendForcedNodeID always has a list to append to.
            ForcedExpandedNodesIDs = new List<string>();
            operations = new BaseNodeServiceOperations();

            this.rootClass = rootClass;
            this.currentUserService = currentUserService;
            this.folderMappings = ObjectTypeHandler
                .GetAll<IDynamicTreeNodeSupport>()
                .ToDictionary(x => x.ObjectType, x => x.FolderIdentifier);
        }

        public abstract Task<List<MenuNodeDTO>> GetRootObjects(bool fetchEditPermission, CancellationToken ct = default);

        /// <summary>
        /// Loops over the supported object types in the order the handler returns them, so each
        /// type's folder and objects are added before the next type is processed.
        /// </summary>
        public virtual async Task<IEnumerable<MenuNodeDTO>> GetChildObjectsInfo(
            TreeParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> parameters,
            int databaseId,
            Dictionary<string, List<int>> expandedNodes,
            CancellationToken ct = default)
        {
            var result = new List<MenuNodeDTO>();
            var dynamicTreeSupports = ObjectTypeHandler.GetDynamicTreeSupportObjectTypesByDatabaseClass(menuTreeType);

            foreach (var dynamicTreeSupport in dynamicTreeSupports)
            {
                await AddObjects(
                    parameters,
                    databaseId,
                    expandedNodes,
                    result,
                    dynamicTreeSupport);
            }
            return result;
        }

        /// <summary>
        /// Any node the expanded-results helper selects is recorded in ForcedExpandedNodesIDs
        /// before the folder is returned.
        /// </summary>
        protected async Task<MenuNodeDTO> GetFolder(IDynamicTreeNodeSupport dynamicTreeSupport, int databaseId, TreeParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> parameters, CancellationToken ct = default)
        {
            var result = await GetNodesService(dynamicTreeSupport.ObjectType)
                .GetFolder(dynamicTreeSupport.ObjectType, databaseId, parameters, parameters.FilterByEditPermission, ct);

            AppendForcedNodeID(parameters, result);
            return result;
        }

        protected async Task<bool> AddObjects(
            TreeParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> parameters,
            int rootId,
            Dictionary<string, List<int>> expandedNodes,
            List<MenuNodeDTO> result,
            IDynamicTreeNodeSupport dynamicTreeSupport,
            CancellationToken ct = default)
        {
            // The folder is handled first so that its effect on offset and limit is applied before
            // any objects are loaded.
            var hasSubnodes = await AddDatabaseObjectFolder(parameters, rootId, expandedNodes, result, dynamicTreeSupport, ct);

            var objects = Array.Empty<MenuNodeDTO>() as IEnumerable<MenuNodeDTO>;
            // The expanded-nodes entry for this folder's identifier lists the root IDs whose
            // folder is open. For example, with rootId 5 and an entry holding 5, the objects are
            // loaded. The dictionary indexer throws if that key is missing.
            if (expandedNodes[this.folderMappings[dynamicTreeSupport.ObjectType]].Any(databaseId => databaseId == rootId) || parameters.ExpandAllNodes)
            {
                // The full child count moves the offset and adds to VisibleObjectsCount, while the
                // limit is reduced only by the number of nodes actually returned.
                var objectsCount = await GetNodesService(dynamicTreeSupport.ObjectType).GetChildObjectsCount(dynamicTreeSupport.ObjectType);
                objects = await GetNodesService(dynamicTreeSupport.ObjectType).GetObjectNodes(parameters, rootId, dynamicTreeSupport.ObjectType, parameters.FilterByEditPermission, ct);

                result.AddRange(objects);
                VisibleObjectsCount += objectsCount;

                operations.ModifyLocalOffset(parameters, objectsCount);
                operations.ModifyLocalLimit(parameters, objects.Count());
            }

            return hasSubnodes;
        }

        protected async Task<bool> AddDatabaseObjectFolder
            (TreeParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> parameters,
            int rootId,
            Dictionary<string,
            List<int>> expandedNodes,
            List<MenuNodeDTO> result,
            IDynamicTreeNodeSupport dynamicTreeSupport,
            CancellationToken ct = default)
        {
            var folder = await GetFolder(dynamicTreeSupport, rootId, parameters, ct);


            // Uses the expanded-ID list for the parent level named by rootClass, so a rootClass
            // other than DATABASE or REPORTING throws NotSupportedException here.
            ModifyTree(parameters, expandedNodes[GetParentIdentifier(rootClass)], folder, result);

            return folder.HasSubnodes;
        }

        /// <summary>
        /// A folder is added only when AppendNode allows it and the folder has subnodes, and each
        /// one added takes one unit of the limit. Separately, an open folder with subnodes, or any
        /// folder with subnodes under ExpandAllNodes, counts as one visible item and shifts the
        /// offset by one.
        /// </summary>
        protected void ModifyTree(TreeParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> parameters,
            IEnumerable<int> expandedDatabasesIDs,
            MenuNodeDTO folder,
            List<MenuNodeDTO> result)
        {
            if (operations.AppendNode(parameters))
            {
                if (folder?.HasSubnodes ?? false)
                {
                    operations.ModifyLocalLimit(parameters, 1);
                    result.Add(folder);
                }
            };

            if ((expandedDatabasesIDs.Any(x => x == folder.RootId) && (folder?.HasSubnodes ?? false)) || (parameters.ExpandAllNodes && (folder?.HasSubnodes ?? false)))
            {
                ++VisibleObjectsCount;
                operations.ModifyLocalOffset(parameters, 1);
            }
        }

        /// <summary>
        /// Translates the root class into the key under which expanded root IDs are stored. Any
        /// other class is rejected.
        /// </summary>
        private string GetParentIdentifier(string objectClass)
        {
            switch (objectClass)
            {
                case "DATABASE":
                    return StringIDPrefixes.DatabaseFolderIdentifier;
                case "REPORTING":
                    return StringIDPrefixes.ReportingsIdentifier;
                default:
                    throw new NotSupportedException();
            }
        }

        protected abstract IDynamicNodesService GetNodesService(SharedObjectTypeEnum.ObjectType objectType);

    }
}
