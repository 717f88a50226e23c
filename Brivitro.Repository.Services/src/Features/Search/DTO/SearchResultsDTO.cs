/*
 * Groups a list of search hits under the search group they belong to; both are set once at
 * initialization.
 */
using System.Collections.Generic;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Repository.Services.Features.Search.DTO;

public class SearchResultsDTO
{
    public ValueNameDTO Group { get; init; }
    public IEnumerable<SearchResultDTO> Data { get; init; }
}
