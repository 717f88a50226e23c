/*
 * Serves the row counts of one table entity by its id. A view-permission service filter checks
 * access before the action runs, and the query is handed to a single injected service whose result
 * is returned unchanged.
 */
namespace Brivitro.Api.Controllers.Api.Tables
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Brivitro.Api.Attributes.DocumentationViewPermission.TableEntity;
    using Brivitro.Persistence.Common.Models;
    using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.DTO;
    using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Services.Queries;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using System.ComponentModel.DataAnnotations;

    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class TableStatisticsController : Controller
    {
        private readonly ITableStatisticsQueryService tableStatisticsQueryService;

        public TableStatisticsController(ITableStatisticsQueryService tableStatisticsQueryService)
        {
            this.tableStatisticsQueryService = tableStatisticsQueryService;
        }

        /// <summary>
        /// The int route constraint makes a non-numeric id fail to match the route, giving 404. The
        /// Range attribute makes a negative id fail model validation, which ApiController turns
        /// into a 400. ProducesResponseType declares the 200 shape for API descriptions only.
        /// </summary>
        [HttpGet]
        [Route("{id:int}/row-counts/all")]
        [ServiceFilter(typeof(TableEntityPermissionViewAttribute))]
        [ProducesResponseType(typeof(CollectionDTO<IEnumerable<TableRowCountAllResponse>>), StatusCodes.Status200OK)]
        public async Task<IActionResult> GetTableRowCountsAll([Range(0, int.MaxValue)] int id, CancellationToken cancellationToken = default)
        {
            var res = await tableStatisticsQueryService.GetTableRowCountsAllAsync(id, cancellationToken);
            return Ok(res);
        }
    }
}
