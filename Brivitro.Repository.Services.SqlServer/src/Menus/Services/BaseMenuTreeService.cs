/*
 * Base for menu tree services that keeps the list of node IDs that must be shown expanded and
 * passes nodes to the expanded-results helper to fill it.
 */
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Menus;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Enums;
using Brivitro.Repository.Services.Features.Menus.Tools;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.SqlServer.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.Services
{
    public class BaseMenuTreeService : BaseService
    {
        /// <summary>
        /// Must be assigned before AppendForcedNodeID is called, because that call passes this list
        /// to the helper.
        /// </summary>
        public IList<string> ForcedExpandedNodesIDs { get; set; }
        public BaseMenuTreeService(RepositoryDbContext repositoryContext) : base(repositoryContext)
        {
        }

        protected void AppendForcedNodeID(TreeParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> parameters, MenuNodeDTO node)
        {
            ExpandedNodesHelper.AppendNodeToExpandedResults(parameters.ExpandAllNodes, node, ForcedExpandedNodesIDs);
        }
    }
}
