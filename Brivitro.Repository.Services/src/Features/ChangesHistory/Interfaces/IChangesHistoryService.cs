/*
 * Declares the same three change-history reads at DTO level: a CollectionDTO of ChangesHistoryDTO,
 * a count, and a DescriptionDTO instead of a raw string.
 */
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.Features.ChangesHistory.DTO;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.DTO;

namespace Brivitro.Repository.Services.Features.ChangesHistory.Interfaces;

public interface IChangesHistoryService
{
    Task<CollectionDTO<ChangesHistoryDTO>> GetChangesHistoryAsync(ChangesHistoryParameters parameters, CancellationToken cancellationToken);
    Task<int> GetChangesHistoryCount(ChangesHistoryParameters parameters, CancellationToken cancellationToken);
    Task<DescriptionDTO> GetChangesHistoryRichDescription(int id, CancellationToken cancellationToken);
}
