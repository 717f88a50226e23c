/*
 * Serves read-only keyword search results over repository data assets: terms, columns, tables,
 * reports, report fields and source search info. Each list endpoint builds a strategy from the
 * request's RepositoryDbContext and hands its service call to that strategy as a lambda. The paged
 * endpoints pass the pagination service three things: a factory for the service query, a converter
 * that maps each item to its DTO, and the offset and limit from the query string. Every endpoint
 * wraps its result in Ok.
 */
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Keyword.DTOS;
using Brivitro.Repository.Services.Features.Keyword.Interfaces;
using Brivitro.Repository.Services.Features.Keyword.Converters;
using Brivitro.Repository.Services.Parameters;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.SqlServer.Context.Strategies;

namespace Brivitro.Api.Controllers.Api.Keyword;

/// <summary>
/// Every endpoint requires an authenticated caller, and the routes sit under api/Keyword.
/// </summary>
[Authorize]
[ApiController]
[Route("api/[controller]")]
public class KeywordController : Controller
{
    /// <summary>
    /// The context is kept only so each call can build its strategy from it; the querying itself is
    /// done by the services.
    /// </summary>
    private IKeywordDataAssetsService keywordDataAssetsService;
    private IKeywordTermsService keywordTermsService;
    private IPaginationService paginationService;
    private RepositoryDbContext repositoryDbContext;

    public KeywordController(IKeywordDataAssetsService keywordDataAssetsService,
                             IKeywordTermsService keywordTermsService,
                             IPaginationService paginationService,
                             RepositoryDbContext repositoryDbContext)
    {
        this.keywordDataAssetsService = keywordDataAssetsService;
        this.keywordTermsService = keywordTermsService;
        this.paginationService = paginationService;
        this.repositoryDbContext = repositoryDbContext;
    }

    [HttpGet("terms")]
    [ProducesResponseType(typeof(IEnumerable<KeywordTermDetailedDTO>), 200)]
    public async Task<IActionResult> GetAllTerms([FromQuery] KeywordParameters keywordParameters, CancellationToken cancellationToken = default)
    {
        // A new strategy is made on every call rather than held in a field, so each request gets
        // one built from its own context.
        var strategy = SessionKillStrategyFactory.Create(repositoryDbContext);
        // The service call is wrapped in a lambda instead of being awaited directly, so the
        // strategy runs the query rather than this method. Terms come back whole, with no offset
        // or limit, unlike the other lists here.
        var terms = await strategy.ExecuteAsync(async () =>
        {
            return await keywordTermsService.GetTerms(keywordParameters, cancellationToken);
        });
        return Ok(terms);
    }

    [HttpGet("columns")]
    [ProducesResponseType(typeof(PagginationResult<KeywordColumnStructureDTO>), 200)]
    public virtual async Task<IActionResult> GetColumns([FromQuery] KeywordParameters keywordParameters, [FromQuery] OffsetLimitParameters offsetLimitParameters, CancellationToken cancellationToken = default)
    {
        var strategy = SessionKillStrategyFactory.Create(repositoryDbContext);
        var result = await strategy.ExecuteAsync(async () =>
        {
            // The service call is passed as a factory, so the pagination service invokes it
            // itself. It then applies ConvertToDTO to each item it returns and shapes the page
            // from offsetLimitParameters. The same cancellation token reaches both the query and
            // the pagination step.
            return await paginationService.GetPaginationResultAsync(() => this.keywordDataAssetsService.GetColumns(keywordParameters, cancellationToken),
                                                column => column.ConvertToDTO(),
                                                offsetLimitParameters,
                                                cancellationToken);
        });
        return Ok(result);
    }

    [HttpGet("tables")]
    [ProducesResponseType(typeof(PagginationResult<KeywordTableDTO>), 200)]
    public virtual async Task<IActionResult> GetTables([FromQuery] KeywordParameters keywordParameters, [FromQuery] OffsetLimitParameters offsetLimitParameters, CancellationToken cancellationToken = default)
    {
        var strategy = SessionKillStrategyFactory.Create(repositoryDbContext);
        var result = await strategy.ExecuteAsync(async () =>
        {
            // Same shape as the column listing, but it fetches tables and converts each one to a
            // KeywordTableDTO.
            return await paginationService.GetPaginationResultAsync(() => this.keywordDataAssetsService.GetTables(keywordParameters, cancellationToken),
                                                table => table.ConvertToDTO(),
                                                offsetLimitParameters,
                                                cancellationToken);
        });
        return Ok(result);
    }

    [HttpGet("reports")]
    [ProducesResponseType(typeof(PagginationResult<KeywordReportDTO>), 200)]
    public virtual async Task<IActionResult> GetReports([FromQuery] KeywordParameters keywordParameters, [FromQuery] OffsetLimitParameters offsetLimitParameters, CancellationToken cancellationToken = default)
    {
        var strategy = SessionKillStrategyFactory.Create(repositoryDbContext);
        var result = await strategy.ExecuteAsync(async () =>
        {
            // Report items go through their own ConvertToDTO overload to become KeywordReportDTO
            // entries in the page.
            return await paginationService.GetPaginationResultAsync(() => this.keywordDataAssetsService.GetReports(keywordParameters, cancellationToken),
                                                report => report.ConvertToDTO(),
                                                offsetLimitParameters,
                                                cancellationToken);
        });
        return Ok(result);
    }

    [HttpGet("reportFields")]
    [ProducesResponseType(typeof(PagginationResult<KeywordReportFieldDTO>), 200)]
    public virtual async Task<IActionResult> GetReportFields([FromQuery] KeywordParameters keywordParameters, [FromQuery] OffsetLimitParameters offsetLimitParameters, CancellationToken cancellationToken = default)
    {
        var strategy = SessionKillStrategyFactory.Create(repositoryDbContext);
        var result = await strategy.ExecuteAsync(async () =>
        {
            // The lambda variable is named report, but it receives report-field items, which
            // convert to KeywordReportFieldDTO.
            return await paginationService.GetPaginationResultAsync(() => this.keywordDataAssetsService.GetReportFields(keywordParameters, cancellationToken),
                                                report => report.ConvertToDTO(),
                                                offsetLimitParameters,
                                                cancellationToken);
        });
        return Ok(result);
    }

    [HttpGet("sourceSearchInfo")]
    [ProducesResponseType(typeof(DatabaseSearchInfoDTO), 200)]
    public async Task<IActionResult> GetSourceSearchInfo(CancellationToken cancellationToken = default)
    {
        // Takes no filter or paging parameters and calls the service directly, without creating a
        // strategy as the list endpoints do.
        var result = await keywordDataAssetsService.GetSourceSearchInfo(cancellationToken);
        return Ok(result);
    }
}
