/*
 * Contract for loading column-level flow rows, with their processes, for a set of element flow
 * ids.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.DataLineage.Interfaces;

public interface IDataColumnsFlowsRepository
{
    Task<List<DataColumnsFlows>> GetElementFlowsWithProcess(IEnumerable<int> elementFlowId,
        CancellationToken cancellationToken = default);
}
