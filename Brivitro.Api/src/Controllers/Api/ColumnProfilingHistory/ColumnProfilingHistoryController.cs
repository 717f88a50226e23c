/*
 * Serves profiling history for one column in three forms: a simple list, a detailed Sieve-driven
 * list, and a count of the detailed entries. Each action first passes through two filters resolved
 * from dependency injection, one for profiling accessibility and one for view permission. It then
 * calls IColumnProfilingHistoryQueryService and reads the Value of the returned result. The two
 * list actions convert that value with ToCollectionDTO.
 */
using System.Net;
using Brivitro.Api.Attributes.Profiling;
using Brivitro.Api.Extensions;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.ColumnProfilingHistory.DTO.Models;
using Brivitro.Repository.Services.Features.ColumnProfilingHistory.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using Sieve.Models;

namespace Brivitro.Api.Controllers.Api.ColumnProfilingHistory
{
    [Authorize]
    [Route("api/column-profiling-history")]
    public class ColumnProfilingHistoryController : Controller
    {
        private readonly IColumnProfilingHistoryQueryService profilingHistoryQueryService;

        public ColumnProfilingHistoryController(IColumnProfilingHistoryQueryService profilingHistoryQueryService)
        {
            this.profilingHistoryQueryService = profilingHistoryQueryService;
        }

        /// <summary>
        /// Both ServiceFilter attributes resolve their filters from dependency injection, so each
        /// filter type must be registered as a service.
        /// </summary>
        [ServiceFilter(typeof(ProfilingAccessibilityAttribute))]
        [ServiceFilter(typeof(ProfilingPermissionViewAttribute))]
        [ProducesResponseType(typeof(CollectionDTO<SimpleColumnProfilingHistoryResponse>), (int)HttpStatusCode.OK)]
        [HttpGet("{id}/simple")]
        public virtual async Task<IActionResult> GetSimpleProfilingHistory([Range(0, int.MaxValue)] int id, CancellationToken cancellationToken = default)
        {
            // The Range attribute on id marks negative route values as invalid in model state.
            var columnProfilingHistory = await profilingHistoryQueryService.GetSimpleColumnProfilingHistory(id, 
                cancellationToken);
            // ToCollectionDTO wraps the unwrapped value in the CollectionDTO shape declared for
            // the 200 response.
            return Ok(columnProfilingHistory.Value.ToCollectionDTO());
        }
        
        [ServiceFilter(typeof(ProfilingAccessibilityAttribute))]
        [ServiceFilter(typeof(ProfilingPermissionViewAttribute))]
        [ProducesResponseType(typeof(CollectionDTO<DetailedColumnProfilingHistoryResponse>), (int)HttpStatusCode.OK)]
        [HttpGet("{id}/detailed")]
        public virtual async Task<IActionResult> GetDetailedProfilingHistory([Range(0, int.MaxValue)] int id, [Required][FromQuery] SieveModel sieveModel, CancellationToken cancellationToken = default)
        {
            // The required SieveModel from the query string is passed to the service with the
            // column id.
            var columnProfilingHistories = await profilingHistoryQueryService.GetDetailedColumnProfilingHistory(id, sieveModel, cancellationToken);
            return Ok(columnProfilingHistories.Value.ToCollectionDTO());
        }
        
        [ServiceFilter(typeof(ProfilingAccessibilityAttribute))]
        [ServiceFilter(typeof(ProfilingPermissionViewAttribute))]
        [ProducesResponseType(typeof(int), (int)HttpStatusCode.OK)]
        [HttpGet("{id}/detailed/count")]
        public virtual async Task<IActionResult> GetDetailedProfilingHistoryCount([Range(0, int.MaxValue)] int id, [Required][FromQuery] SieveModel sieveModel, CancellationToken cancellationToken = default)
        {
            var count = await profilingHistoryQueryService.GetDetailedColumnProfilingHistoryCount(id, sieveModel, cancellationToken);
            // The count result is unwrapped twice, first Value and then Result, so a bare int is
            // returned, as declared for the 200 response.
            return Ok(count.Value.Result);
        }
    }
}
