/*
 * Paged read endpoints for keyword lookups: short keywords and similar keywords filtered by
 * KeywordParameters, and top similar keywords for an optional source id. Each action builds a
 * strategy from the request's RepositoryDbContext and runs the whole pagination call inside its
 * ExecuteAsync, so the query, its offset and limit paging, and the ConvertToDTO mapping all happen
 * within that strategy. The pagination service receives the query as a factory delegate rather
 * than a finished result, leaving it to decide when to invoke it.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Keyword.Converters.Similars;
using Brivitro.Repository.Services.Features.Keyword.DTOS.Similars;
using Brivitro.Repository.Services.Features.Keyword.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.SqlServer.Context.Strategies;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Api.Controllers.Api.Keyword
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class KeywordSimilarController : Controller
    {
        private readonly IKeywordSimilarKeywordsService keywordSimilarKeywordsService;
        private readonly IPaginationService paginationService;
        /// <summary>
        /// The context is injected only to build the strategy; the queries themselves come from
        /// keywordSimilarKeywordsService.
        /// </summary>
        private readonly RepositoryDbContext repositoryDbContext;

        public KeywordSimilarController(IKeywordSimilarKeywordsService keywordSimilarKeywordsService, IPaginationService paginationService, RepositoryDbContext repositoryDbContext)
        {
            this.keywordSimilarKeywordsService = keywordSimilarKeywordsService;
            this.paginationService = paginationService;
            this.repositoryDbContext = repositoryDbContext;
        }

        [HttpGet("short")]
        [ProducesResponseType(typeof(PagginationResult<KeywordBaseDTO>), 200)]
        public virtual async Task<IActionResult> GetAllShortKeywords([FromQuery] KeywordParameters keywordParameters, [FromQuery] OffsetLimitParameters offsetLimitParameters, CancellationToken cancellationToken = default)
        {
            // A fresh strategy is built on every call from the injected context, and the lambda
            // below is the unit it executes.
            var strategy = SessionKillStrategyFactory.Create(repositoryDbContext);
            var result = await strategy.ExecuteAsync(async () =>
                await paginationService.GetPaginationResultAsync(
                    () => keywordSimilarKeywordsService.GetShortKeywords(keywordParameters, cancellationToken),
                    keywordSimple => keywordSimple.ConvertToDTO(),
                    offsetLimitParameters,
                    cancellationToken
                )
            );
            return Ok(result);
        }

        [HttpGet("similar")]
        [ProducesResponseType(typeof(PagginationResult<KeywordBaseDTO>), 200)]
        public virtual async Task<IActionResult> GetAllSimilar([FromQuery] KeywordParameters keywordParameters, [FromQuery] OffsetLimitParameters offsetLimitParameters, CancellationToken cancellationToken = default)
        {
            var strategy = SessionKillStrategyFactory.Create(repositoryDbContext);
            var result = await strategy.ExecuteAsync(async () =>
                await paginationService.GetPaginationResultAsync(
                    () => keywordSimilarKeywordsService.GetSimilarKeywords(keywordParameters, cancellationToken),
                    keywordSimilar => keywordSimilar.ConvertToDTO(),
                    offsetLimitParameters,
                    cancellationToken
                )
            );
            return Ok(result);
        }

        [HttpGet("topSimilar")]
        [ProducesResponseType(typeof(PagginationResult<KeywordBaseDTO>), 200)]
        public virtual async Task<IActionResult> GetTopSimilar([FromQuery] int? sourceId, [FromQuery] OffsetLimitParameters offsetLimitParameters, CancellationToken cancellationToken = default)
        {
            var strategy = SessionKillStrategyFactory.Create(repositoryDbContext);
            var result = await strategy.ExecuteAsync(async () =>
                await paginationService.GetPaginationResultAsync(
                    () => keywordSimilarKeywordsService.GetTopSimilarKeywords(sourceId, cancellationToken),
                    keywordSimilar => keywordSimilar.ConvertToDTO(),
                    offsetLimitParameters,
                    cancellationToken
                )
            );
            return Ok(result);
        }
    }
}
