/*
 * Fetches top keywords as KeywordSimple items from a Sieve model, a set of database ids and a
 * global-viewer flag.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Similars;
using Sieve.Models;

namespace Brivitro.Persistence.Features.Keywords.Interfaces
{
    public interface IKeywordsRepository
    {
        /// <summary>
        /// The database ids arrive as an array, and globalViewer is passed explicitly rather than
        /// looked up here.
        /// </summary>
        Task<IEnumerable<KeywordSimple>> GetTopKeywordsAsync(
            SieveModel sieveModel,
            int[] databaseIds,
            bool globalViewer,
            CancellationToken cancellationToken = default);  
    }
}
