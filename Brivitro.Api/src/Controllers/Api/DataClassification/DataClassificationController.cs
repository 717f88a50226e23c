/*
 * Serves the classification endpoints under api/DataClassification: classified data and matching
 * counts, the title and overview of a classification, statistics, per-table and per-report stats,
 * and a description update. Each action passes its route and query values to one of two injected
 * services and returns the result in a 200 response. The controller keeps no state between
 * requests beyond the two readonly service references. Permission checks run as filters resolved
 * from the DI container through ServiceFilter. The table and report endpoints also need an
 * entity-level view filter, and the description update also needs edit permission.
 */
using Brivitro.Api.Attributes.DocumentationEditPermission;
using Brivitro.Api.Attributes.DocumentationViewPermission;
using Brivitro.Api.Attributes.DocumentationViewPermission.ReportEntity;
using Brivitro.Api.Attributes.DocumentationViewPermission.TableEntity;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.Classification.DTO;
using Brivitro.Repository.Services.Features.Classification.DTO.Statistics;
using Brivitro.Repository.Services.Features.Classification.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Api.Controllers.Api.DataClassification
{
    /// <summary>
    /// Class-level Authorize applies to every action, so each endpoint requires an authenticated
    /// caller on top of its own ServiceFilter permission checks.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class DataClassificationController : ControllerBase
    {
        /// <summary>
        /// Used only for the by-field and by-value listings and their counts.
        /// </summary>
        private readonly IDataClassificationService service;
        /// <summary>
        /// Used by every other action; the constructor parameter names are crossed relative to
        /// these field names.
        /// </summary>
        private readonly IClassificatorsService classificationService;

        public DataClassificationController(
            IClassificatorsService classificatorsService,
            IDataClassificationService dataClassificationService)
        {
            // Each field is paired with the parameter of the matching interface type, not the
            // matching name, so swapping these lines would fail to compile.
            service = dataClassificationService;
            classificationService = classificatorsService;
        }

        /// <summary>
        /// Range rejects a negative id, and with ApiController the invalid model state returns 400
        /// before the action runs; fieldId has no such bound. SieveModel is bound from the query
        /// string and carries filter, sort and paging options to the service.
        /// </summary>
        [ProducesResponseType(typeof(CollectionDTO<ColumnDTO>), 200)]
        [HttpGet("{id}/field/{fieldId}")]
        [ServiceFilter(typeof(ClassificationViewPermissionAttribute))]
        public async Task<IActionResult> GetByField(
            [Range(0, int.MaxValue)] int id,
            int fieldId,
            [FromQuery] SieveModel sieveModel,
            CancellationToken cancellationToken = default)
        {
            var classifiedData = await service.GetClassifiedDataByField(id, fieldId, sieveModel, cancellationToken);
            return Ok(classifiedData);
        }

        [HttpGet("{id}/field/{fieldId}/count")]
        [ServiceFilter(typeof(ClassificationViewPermissionAttribute))]
        public async Task<IActionResult> GetByFieldCount(
            [Range(0, int.MaxValue)] int id,
            int fieldId,
            [FromQuery] SieveModel sieveModel,
            CancellationToken cancellationToken = default)
        {
            // Pass the same fieldId and SieveModel used for GetByField so the count matches that
            // filtered result set.
            var count = await service.GetClassifiedDataByFieldCount(id, fieldId, sieveModel, cancellationToken);
            return Ok(count);
        }

        /// <summary>
        /// Same shape as GetByField but selects by a value taken from the route segment instead of
        /// a field id; GetByValueCount accepts identical arguments so a client can compute totals
        /// for the same filtered set.
        /// </summary>
        [ProducesResponseType(typeof(CollectionDTO<ColumnDTO>), 200)]
        [HttpGet("{id}/value/{value}")]
        [ServiceFilter(typeof(ClassificationViewPermissionAttribute))]
        public virtual async Task<IActionResult> GetByValue(
            [Range(0, int.MaxValue)] int id,
            string value,
            [FromQuery] SieveModel sieveModel,
            CancellationToken cancellationToken = default)
        {
            var classifiedData = await service.GetClassifiedDataByValue(id, value, sieveModel, cancellationToken);
            return Ok(classifiedData);
        }

        [HttpGet("{id}/value/{value}/count")]
        [ServiceFilter(typeof(ClassificationViewPermissionAttribute))]
        public async Task<IActionResult> GetByValueCount(
            [Range(0, int.MaxValue)] int id,
            string value,
            [FromQuery] SieveModel sieveModel,
            CancellationToken cancellationToken = default)
        {
            var count = await service.GetClassifiedDataByValueCount(id, value, sieveModel, cancellationToken);
            return Ok(count);
        }

        /// <summary>
        /// Returns only the classification's title string, a lighter call than the overview
        /// endpoint.
        /// </summary>
        [HttpGet("{id}/page")]
        [ServiceFilter(typeof(ClassificationViewPermissionAttribute))]
        public async Task<ActionResult<string>> GetPage([Range(0, int.MaxValue)] int id, CancellationToken ct = default)
        {
            var result = await classificationService.GetClassificatorTitle(id, ct);
            return Ok(result);
        }

        /// <summary>
        /// Returns the full classification record, typed as PolicyDTO.
        /// </summary>
        [HttpGet("{id}/overview")]
        [ServiceFilter(typeof(ClassificationViewPermissionAttribute))]
        public async Task<ActionResult<PolicyDTO>> GetOverview([Range(0, int.MaxValue)] int id, CancellationToken ct = default)
        {
            var result = await classificationService.GetClassificator(id, ct);
            return Ok(result);
        }

        /// <summary>
        /// Statistics for the classification grouped by data source type, as a collection.
        /// </summary>
        [HttpGet("{id}/statistics/data-sources")]
        [ServiceFilter(typeof(ClassificationViewPermissionAttribute))]
        public async Task<ActionResult<IEnumerable<ClassificationDataSourceTypeStatisticDTO>>> GetDataSourcesStatistic([Range(0, int.MaxValue)] int id, CancellationToken ct = default)
        {
            var result = await classificationService.GetDataSourcesStatistic(id, ct);
            return Ok(result);
        }

        /// <summary>
        /// Statistics for the classification grouped by object type, as a collection.
        /// </summary>
        [HttpGet("{id}/statistics/object-types")]
        [ServiceFilter(typeof(ClassificationViewPermissionAttribute))]
        public async Task<ActionResult<IEnumerable<ClassificationObjectTypeStatisticDTO>>> GetObjectTypesStatistic([Range(0, int.MaxValue)] int id, CancellationToken ct = default)
        {
            var result = await classificationService.GetObjectTypesStatistic(id, ct);
            return Ok(result);
        }

        /// <summary>
        /// The single id is handed to GetClassificatorsByTableId, and it carries no Range check
        /// here; both the classification view filter and the table entity view filter must pass.
        /// </summary>
        [ProducesResponseType(typeof(CollectionDTO<ClassificationTableStats>), 200)]
        [ServiceFilter(typeof(ClassificationViewPermissionAttribute))]
        [ServiceFilter(typeof(TableEntityPermissionViewAttribute))]
        [HttpGet("{id}/tableStats")] // /api/DataClassification/1/tableStats
        public async Task<IActionResult> GetClassificatorsByTableId(int id, CancellationToken ct = default)
        {
            var result = await classificationService.GetClassificatorsByTableId(id, ct);
            return Ok(result);
        }

        /// <summary>
        /// Report counterpart of the table stats endpoint: id goes to GetClassificatorsByReportId
        /// and the report entity view filter applies instead of the table one.
        /// </summary>
        [ProducesResponseType(typeof(CollectionDTO<ClassificationTableStats>), 200)]
        [ServiceFilter(typeof(ClassificationViewPermissionAttribute))]
        [ServiceFilter(typeof(ReportsEntityPermissionViewAttribute))]
        [HttpGet("{id}/reportStats")] // /api/DataClassification/1/reportStats
        public async Task<IActionResult> GetClassificatorsByReportId(int id, CancellationToken ct = default)
        {
            var result = await classificationService.GetClassificatorsByReportId(id, ct);
            return Ok(result);
        }

        /// <summary>
        /// Requires repository edit permission as well as classification view permission. The
        /// description is bound from form data rather than JSON. No cancellation token is passed
        /// on, and the response echoes back the submitted text.
        /// </summary>
        [ServiceFilter(typeof(RepositoryEditPermissionAttribute))]
        [ServiceFilter(typeof(ClassificationViewPermissionAttribute))]
        [HttpPost("{id}/put-description")]
        public async Task<IActionResult> UpdateDescription([FromForm] string description, int id)
        {
            await classificationService.PutDescription(id, description);
            return Ok(description);
        }
    }
}
