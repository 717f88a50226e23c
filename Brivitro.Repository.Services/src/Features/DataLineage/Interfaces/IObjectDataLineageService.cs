/*
 * Builds lineage diagrams for one object from a shared base query: its full context, an
 * element-level context, inflow only or outflow only, plus a flows model for the context.
 */
using Brivitro.Repository.Services.Features.DataLineage.Models;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.DataLineage.Interfaces
{
    public interface IObjectDataLineageService
    {
        Task<DataLineageDiagram> GetContextLineage(
            GetObjectDataLineageBaseQuery query,
            CancellationToken ct);

        /// <summary>
        /// Returns the same DataLineageDiagram type as the context, inflow and outflow calls; only
        /// GetContextLineageFlows returns DataLineageFlows instead.
        /// </summary>
        Task<DataLineageDiagram> GetElementContextLineage(GetObjectDataLineageBaseQuery query, CancellationToken ct);
        Task<DataLineageFlows> GetContextLineageFlows(GetObjectDataLineageBaseQuery query, CancellationToken ct);

        Task<DataLineageDiagram> GetInflowLineage(
            GetObjectDataLineageBaseQuery query,
            CancellationToken ct);

        Task<DataLineageDiagram> GetOutflowLineage(
            GetObjectDataLineageBaseQuery query,
            CancellationToken ct);
    }
}
