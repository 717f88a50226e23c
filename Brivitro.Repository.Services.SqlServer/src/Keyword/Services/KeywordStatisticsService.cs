/*
 * Reads keyword reload info and per-table keyword statistics. It runs raw SQL supplied by
 * KeywordStatisticsQueryProvider and converts the resulting rows to DTOs.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Statistics;
using Brivitro.Repository.Services.Features.Keyword.Converters.Statistics;
using Brivitro.Repository.Services.Features.Keyword.DTOS.Statistics;
using Brivitro.Repository.Services.Features.Keyword.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.Keyword.Services.Tools.QueryBuilders;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Keyword.Services;

public class KeywordStatisticsService(RepositoryDbContext repositoryDbContext) 
    : IKeywordStatisticsService
{
    public async Task<KeywordReloadInfoDTO> GetReloadInfoAsync(CancellationToken cancellationToken)
    {
        // Only the first row is used. If the query returns none, null is passed to ConvertToDTO.
        return (await repositoryDbContext.KeywordReloadInfos
            .FromSqlRaw(KeywordStatisticsQueryProvider.GetReloadInfo())
            .FirstOrDefaultAsync(cancellationToken)).ConvertToDTO();
    }

    public async Task<IEnumerable<KeywordStatisticsDTO>> GetStatisticsAsync(CancellationToken cancellationToken)
    {
        List<KeywordStatistics> results = await repositoryDbContext.KeywordStatistics
            .FromSqlRaw(KeywordStatisticsQueryProvider.GetStatistics()).ToListAsync(cancellationToken);

        // The total space over all rows goes into each conversion; for example, rows of 30 and 70
        // MB both receive 100.
        decimal allTablesSpace = results.Sum(ks => ks.TotalSpaceMb);

        // The Select is lazy, so each conversion runs only when the caller enumerates the result.
        return results.Select(ks => ks.ConvertToDTO(allTablesSpace));
    }
}
