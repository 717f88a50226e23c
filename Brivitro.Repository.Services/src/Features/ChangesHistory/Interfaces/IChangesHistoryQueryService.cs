/*
 * Declares async reads of change history: the entity list and a count for the same parameter type,
 * plus a rich description string by id.
 */
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.ChangesHistory.Interfaces;

public interface IChangesHistoryQueryService
{
    Task<List<EntityFrameworkModel.Models.ChangesHistory>> GetChangesHistory(ChangesHistoryParameters parameters, CancellationToken cancellationToken);
    Task<int> GetChangesHistoryCount(ChangesHistoryParameters parameters, CancellationToken cancellationToken);
    Task<string> GetChangesHistoryRichDescription(int id, CancellationToken cancellationToken);
}
