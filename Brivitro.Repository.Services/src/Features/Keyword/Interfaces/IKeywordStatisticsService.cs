/*
 * Reads keyword reload information as one DTO and statistics as a sequence of DTOs, both
 * cancellable.
 */
using Brivitro.Repository.Services.Features.Keyword.DTOS.Statistics;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Keyword.Interfaces
{
    public interface IKeywordStatisticsService
    {
        Task<KeywordReloadInfoDTO> GetReloadInfoAsync(CancellationToken cancellationToken);
        Task<IEnumerable<KeywordStatisticsDTO>> GetStatisticsAsync(CancellationToken cancellationToken);
    }
}
