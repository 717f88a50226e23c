/*
 * Contract for loading the data process entities that match a set of ids, returned as a list.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.DataLineage.Interfaces;

public interface IDataProcessesRepository
{
    Task<List<DataProcesses>> GetByIdAsync(IEnumerable<int> processIds, CancellationToken cancellationToken = default);
}
