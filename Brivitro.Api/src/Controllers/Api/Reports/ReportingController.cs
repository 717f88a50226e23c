/*
 * Serves reporting objects over HTTP: lists and counts with Sieve filtering, single objects, page
 * data, available link types, linked containers, and report entities. Each action passes its
 * arguments to the reporting service. The service comes from the base controller and is recast to
 * IReportingsService. Per-object routes are gated by DI-resolved view filters, while the list and
 * count routes rely only on the class-level Authorize. Because of ApiController, a failed Range or
 * Required check returns 400 before any action code runs.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Api.Attributes.DocumentationViewPermission;
using Brivitro.Api.Attributes.DocumentationViewPermission.Database;
using Brivitro.Api.Controllers.Api.Base;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.Databases.Interfaces;
using Brivitro.Repository.Services.Features.Databases.DTO;
using Brivitro.Repository.Services.Features.DatabasesShared.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Repository.Services.Features.LinkedAssets.DTO;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Features.ReportingObjects.DTO;
using Brivitro.Repository.Services.Features.Reportings.DTO;
using Brivitro.Repository.Services.Features.Reportings.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;

// ReSharper disable RouteTemplates.ControllerRouteParameterIsNotPassedToMethods

namespace Brivitro.Api.Controllers.Api.Reports
{
    /// <summary>
    /// ApiController turns validation failures into automatic 400 responses, so a request such as
    /// GET api/Reporting/-1 never reaches Get.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public sealed class ReportingController : BaseDatabasesController
    {
        /// <summary>
        /// The reporting service and write service go to the base constructor. The other three
        /// services are stored in members that this class does not declare, so they are inherited
        /// from BaseDatabasesController.
        /// </summary>
        public ReportingController(
            IPermissionsWriteService permissionsWriteService,
            IReportingsService reportingsService,
            IReportingWriteService reportingWriteService,
            IPermissionsReadService permissionsReadService,
            IReportingSchemaUpdatesService reportingSchemaUpdatesService) : base(reportingsService,
            reportingWriteService)
        {
            this.schemaUpdatesService = reportingSchemaUpdatesService;
            this.permissionsService = permissionsReadService;
            this.permissionsWriteService = permissionsWriteService;
        }
        
        /// <summary>
        /// The `as` cast gives null instead of throwing if the base holds another service type.
        /// Every action here would then fail with a null reference. The constructor passes
        /// reportingsService to the base, so the cast depends on the base exposing that same
        /// instance.
        /// </summary>
        private IReportingsService Service => base.Service as IReportingsService;

        [ProducesResponseType(typeof(DatabaseDTO), 200)]
        [HttpGet]
        public async Task<IActionResult> GetAll(
            [Required] [FromQuery] SieveModel sieveModel,
            CancellationToken ct = default)
        {
            var result = await Service.GetObjectsAsync(sieveModel, ct);
            return Ok(result);
        }

        
        [ProducesResponseType(typeof(DatabaseDTO), 200)]
        [HttpGet("count")]
        public async Task<IActionResult> GetAllCount(
            [Required] [FromQuery] SieveModel sieveModel,
            CancellationToken ct = default)
        {
            var result = await Service.GetObjectCountAsync(sieveModel, ct);
            return Ok(result);
        }

        /// <summary>
        /// Get and GetContainers are gated by DatabaseViewPermissionAttribute, while the page and
        /// available-types routes use ReportingViewableAttribute.
        /// </summary>
        [ServiceFilter(typeof(DatabaseViewPermissionAttribute))]
        [ProducesResponseType(typeof(ReportingDTO), 200)]
        [HttpGet("{id}")]
        public async Task<IActionResult> Get([Range(0, int.MaxValue)] int id, CancellationToken ct = default)
        {
            var result = await Service.GetObject(id, ct);
            // Only this action and the change-details read use OkWithSanitization, while the other
            // actions return Ok directly.
            return OkWithSanitization(result);
        }

        [ServiceFilter(typeof(ReportingViewableAttribute))]
        [ProducesResponseType(typeof(ReportingDTO), 200)]
        [HttpGet("{id}/page")]
        public async Task<IActionResult> GetPageData([Range(0, int.MaxValue)] int id, CancellationToken ct = default)
        {
            var result = await Service.GetPageData(id, ct);
            return Ok(result);
        }

        [ServiceFilter(typeof(ReportingViewableAttribute))]
        [ProducesResponseType(typeof(IEnumerable<ObjectLinkDTO>), 200)]
        [HttpGet("{id}/available-types")]
        public async Task<IActionResult> GetAvailableTypes([Range(0, int.MaxValue)] int id, CancellationToken ct)
        {
            // The service result is returned as is under the declared ObjectLinkDTO collection
            // type.
            var availableLinksDictionary = await Service.GetAvailableTypes(id, ct);
            return Ok(availableLinksDictionary);
        }

        [ServiceFilter(typeof(DatabaseViewPermissionAttribute))]
        [ProducesResponseType(typeof(LinkedContainersDTO), 200)]
        [HttpGet("{id}/linked-containers")]
        public async Task<IActionResult> GetContainers([Range(0, int.MaxValue)] int id, CancellationToken ct = default)
        {
            var result = await Service.GetContainers(id, ct);
            return Ok(result);
        }

        /// <summary>
        /// The literal segment "report-entities" does not clash with "{id}" because of the int
        /// Range check on id. Attribute routing also ranks literal segments ahead of parameters.
        /// </summary>
        [HttpGet("report-entities")]
        [ProducesResponseType(typeof(CollectionDTO<ReportDTO>), 200)]
        public async Task<IActionResult> GetReportsSieve(
            [FromQuery] SieveModel sieveModel,
            CancellationToken ct = default)
        {
            var result = await Service.GetReportEntities(sieveModel, ct);
            return Ok(result);
        }


        /// <summary>
        /// No view filter or ProducesResponseType is declared here, so this route is gated only by
        /// the class-level Authorize.
        /// </summary>
        [HttpGet("report-entities/count")]
        public async Task<IActionResult> GetReportsSieveCount(
            [FromQuery] SieveModel sieveModel,
            CancellationToken ct = default)
        {
            var result = await Service.GetReportEntitiesCount(sieveModel, ct);
            return Ok(result);
        }
    }
}
