/*
 * Admin-only read endpoints for keyword data: one returns reload information and the other a
 * collection of keyword statistics. Each awaits IKeywordStatisticsService with the request's
 * cancellation token and returns the result with 200.
 */
using Brivitro.Api.Attributes.Admin;
using Brivitro.Repository.Services.Features.Keyword.DTOS.Statistics;
using Brivitro.Repository.Services.Features.Keyword.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Api.Controllers.Api.Keyword
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class KeywordStatisticsController : Controller
    {
        private readonly IKeywordStatisticsService keywordStatisticsService;

        public KeywordStatisticsController(IKeywordStatisticsService keywordStatisticsService)
        {
            this.keywordStatisticsService = keywordStatisticsService;
        }

        /// <summary>
        /// Both actions pass through the AdminAttribute filter, resolved from dependency injection,
        /// before they run.
        /// </summary>
        [HttpGet("reloadInfo")]
        [ServiceFilter(typeof(AdminAttribute))]
        [ProducesResponseType(typeof(KeywordReloadInfoDTO), 200)]
        public async Task<IActionResult> GetReloadInfo(CancellationToken cancellationToken = default)
        {
            // ASP.NET Core binds the CancellationToken parameter to the request-aborted token, so
            // a client disconnect can cancel the service call.
            var result = await keywordStatisticsService.GetReloadInfoAsync(cancellationToken);
            return Ok(result);
        }

        [HttpGet("statistics")]
        [ServiceFilter(typeof(AdminAttribute))]
        [ProducesResponseType(typeof(IEnumerable<KeywordStatisticsDTO>), 200)]
        public async Task<IActionResult> GetStatistics(CancellationToken cancellationToken = default)
        {
            var result = await keywordStatisticsService.GetStatisticsAsync(cancellationToken);
            return Ok(result);
        }
    }
}
