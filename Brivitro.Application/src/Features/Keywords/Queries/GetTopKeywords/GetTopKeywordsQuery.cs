/*
 * Top keywords request. The inherited Sieve model carries the filtering, sorting and paging input,
 * and DatabaseIds is passed to the repository alongside it.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Similars;
using Sieve.Models;

namespace Brivitro.Application.Features.Keywords.Queries.GetTopKeywords;

public class GetTopKeywordsQuery : SieveModel, IQueryRequest<CollectionResponse<KeywordSimple>>
{
    public int[] DatabaseIds { get; init; }
}
