/*
 * Returns detailed keyword term DTOs, chosen by KeywordParameters, as a materialised sequence
 * rather than a query.
 */
using Brivitro.Repository.Services.Features.Keyword.DTOS;
using Brivitro.Repository.Services.Parameters;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Keyword.Interfaces
{
    public interface IKeywordTermsService
    {
        Task<IEnumerable<KeywordTermDetailedDTO>> GetTerms(KeywordParameters keywordParameters, CancellationToken cancellationToken);
    }
}
