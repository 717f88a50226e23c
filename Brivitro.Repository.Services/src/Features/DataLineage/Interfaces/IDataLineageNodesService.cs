/*
 * Supplies the pieces of an object's lineage diagram: the context object as a base asset model
 * and, for a chosen direction, node data derived from a query plus element flows. Both calls take
 * the same query type and a cancellation token.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.DataLineageQueryMappings;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Models;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.DataLineage.Interfaces
{
    public interface IDataLineageNodesService
    {
        Task<BaseAssetQueryModel> GetContextObject(
            GetObjectDataLineageBaseQuery query, 
            CancellationToken ct);
        /// <summary>
        /// The direction comes from FlowDirectionEnum.Direction in the shared enums, not from the
        /// column-level FlowDirection enum.
        /// </summary>
        Task<List<DataLineageNodeQueryModel>> GetFlowData(
            GetObjectDataLineageBaseQuery query, 
            FlowDirectionEnum.Direction direction, 
            IList<DataColumnsFlows> elementFlows, 
            CancellationToken ct);
    }
}
