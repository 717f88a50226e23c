/*
 * Returns composable KeywordSimple queries. The top list takes an optional source id, where null
 * is accepted. The similar and short-keyword lists take KeywordParameters.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Similars;
using Brivitro.Repository.Services.Parameters;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Keyword.Interfaces
{
    public interface IKeywordSimilarKeywordsService
    {
        Task<IQueryable<KeywordSimple>> GetTopSimilarKeywords(int? sourceId, CancellationToken ct = default);
        Task<IQueryable<KeywordSimple>> GetSimilarKeywords(KeywordParameters keywordParameters, CancellationToken ct = default);
        Task<IQueryable<KeywordSimple>> GetShortKeywords(KeywordParameters keywordParameters, CancellationToken ct = default);
    }
}
