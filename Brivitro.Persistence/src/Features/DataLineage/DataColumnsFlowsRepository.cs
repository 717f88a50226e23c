/*
 * Loads active column-level flows by id in one query, with each flow's Inflow and that inflow's
 * Process eagerly loaded. No user permission filter is applied.
 */
using Brivitro.Persistence.Features.DataLineage.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Persistence.Features.DataLineage;

internal class DataColumnsFlowsRepository : IDataColumnsFlowsRepository
{
    private readonly CustomRepositoryContext _customRepositoryContext;
    /// <summary>
    /// Computed once per instance from the Actual status and compared with the Status column. Rows
    /// in any other status are excluded.
    /// </summary>
    private readonly string activeStatus = ObjectStatusEnum.StatusToShortString(ObjectStatusEnum.ObjectStatus.Actual);

    public DataColumnsFlowsRepository(CustomRepositoryContext customRepositoryContext)
    {
        _customRepositoryContext = customRepositoryContext;
    }

    /// <summary>
    /// Ids that are missing or not active are silently omitted. Duplicate ids in the input do not
    /// duplicate rows, because Contains becomes a set test in SQL.
    /// </summary>
    public Task<List<DataColumnsFlows>> GetElementFlowsWithProcess(IEnumerable<int> elementFlowId, CancellationToken cancellationToken = default)
    {
        return _customRepositoryContext.DataColumnsFlows
          .Where(dcf => dcf.Status == activeStatus)
          .Where(dcf => elementFlowId.Contains(dcf.DataColumnsFlowId))
          .Include(dcf => dcf.Inflow)
          .ThenInclude(dcf => dcf.Process)
          .ToListAsync(cancellationToken);
    }
}
