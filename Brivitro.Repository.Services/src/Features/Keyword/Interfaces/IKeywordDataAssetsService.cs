/*
 * Supplies data assets to the keyword feature. GetSourceSearchInfo returns DatabaseSearchInfoDTO
 * items. The other four members return composable IQueryables of keyword columns, tables, reports
 * and report fields, each taking the same KeywordParameters type. The caller decides when those
 * queries run.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords;
using Brivitro.Repository.Services.Features.Keyword.DTOS;
using Brivitro.Repository.Services.Parameters;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Keyword.Interfaces
{
    public interface IKeywordDataAssetsService
    {
        Task<IEnumerable<DatabaseSearchInfoDTO>> GetSourceSearchInfo(CancellationToken cancellationToken);
        Task<IQueryable<KeywordColumn>> GetColumns(KeywordParameters keywordParameters, CancellationToken cancellationToken);
        Task<IQueryable<KeywordTable>> GetTables(KeywordParameters keywordParameters, CancellationToken cancellationToken);
        Task<IQueryable<KeywordReport>> GetReports(KeywordParameters keywordParameters, CancellationToken cancellationToken);
        Task<IQueryable<KeywordReportField>> GetReportFields(KeywordParameters keywordParameters, CancellationToken cancellationToken);
    }
}
