/*
 * Fetches DataProcesses rows whose ProcessId is in a given set, in one query without user
 * permission filtering.
 */
using Brivitro.Persistence.Features.DataLineage.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Persistence.Features.DataLineage;

internal class DataProcessesRepository : IDataProcessesRepository
{
    private readonly CustomRepositoryContext _customRepositoryContext;

    public DataProcessesRepository(CustomRepositoryContext customRepositoryContext)
    {
        _customRepositoryContext = customRepositoryContext;
    }

    /// <summary>
    /// Despite taking many ids, it returns one list in database order. Unknown ids are skipped, and
    /// an empty collection still runs a query that matches nothing.
    /// </summary>
    public Task<List<DataProcesses>> GetByIdAsync(IEnumerable<int> processIds, CancellationToken cancellationToken = default)
    {
        return _customRepositoryContext.DataProcesses.Where(p => processIds.Contains(p.ProcessId)).ToListAsync(cancellationToken);
    }
}
