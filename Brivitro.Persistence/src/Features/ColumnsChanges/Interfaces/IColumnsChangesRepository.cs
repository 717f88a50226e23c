using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Persistence.Features.ColumnsChanges.Interfaces;

public interface IColumnsChangesRepository
{
    /// <summary>
    /// Number of recorded changes for one column.
    /// </summary>
    Task<int> GetColumnsChangesCount(int columnId, CancellationToken cancellationToken = default(CancellationToken));
}
