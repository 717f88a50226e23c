/*
 * Runs a quick search within one named group. The route segment is parsed into a search group
 * value, and the query input and cancellation token are forwarded to the search service. Its
 * results are returned with status 200.
 */
using Brivitro.Api.Attributes.Licenses;
using Brivitro.Repository.Services.Features.Search.DTO;
using Brivitro.Repository.Services.Features.Search.Enums;
using Brivitro.Repository.Services.Features.Search.Interfaces;
using Brivitro.Persistence.Features.Search;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Api.Controllers.Api.QuickSearch;

[ApiController]
[Authorize]
[Route("api/[controller]")]
public class QuickSearchController : ControllerBase
{
    private readonly IQuickSearchService service;

    public QuickSearchController(IQuickSearchService quickSearchService)
    {
        service = quickSearchService;
    }

    /// <summary>
    /// The leading slash makes this template ignore the class-level api/[controller] prefix, so the
    /// URL is /api/quick-search/{group}.
    /// </summary>
    [HttpGet("/api/quick-search/{group}")]
    [ServiceFilter(typeof(SearchGroupLicenseAttribute))]
    [ProducesResponseType(200, Type = typeof(SearchResultsDTO))]
    public virtual async Task<ActionResult<SearchResultsDTO>> Search(
        string group,
        [FromQuery] string input,
        CancellationToken ct = default)
    {
        SearchGroupEnum.SearchGroup? searchGroup = SearchEnumMapper.ParseSearchGroup(group);
        // ASP.NET Core binds ct to the request's abort token, so a dropped client can cancel the
        // search.
        return Ok(await service.Search(searchGroup.Value, input, ct));
    }
}
