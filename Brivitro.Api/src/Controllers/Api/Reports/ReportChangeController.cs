/*
 * Serves report schema-change tracking over HTTP. A GET reads the detail rows of one change
 * through the details service, and a POST edits a change's description through the command
 * service, typed to ReportsChanges. Each action first runs its own filter, resolved from
 * dependency injection, and the class-level Authorize covers both actions.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;
using Brivitro.Api.Attributes.DocumentationEditPermission.SCT;
using Brivitro.Api.Attributes.SchemaChangesView;
using Brivitro.Api.Controllers.Api.Base;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.Commands;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Api.Controllers.Api.Reports
{
    /// <summary>
    /// The route resolves to "api/ReportChange", so a read for change 5 is GET
    /// api/ReportChange/5/details.
    /// </summary>
    [Authorize]
    [Route("api/[controller]")]
    public class ReportChangeController : Base.ControllerBase
    {
        /// <summary>
        /// Used only for reads, and the command service on the next field is used only for writes.
        /// </summary>
        private readonly IObjectChangeDetailsService objectDetailsService;
        private readonly ISCTCommandsService editService;

        public ReportChangeController(
            ISCTCommandsService editService,
            IObjectChangeDetailsService objectChangeDetailsService
        )
        {
            this.objectDetailsService = objectChangeDetailsService;
            this.editService = editService;
        }

        /// <summary>
        /// ServiceFilter takes the filter instance from the DI container, so
        /// ReportChangesViewAttribute must be registered there or the request fails before the
        /// action runs.
        /// </summary>
        [ProducesResponseType(typeof(IEnumerable<Repository.Services.Features.SchemaChangeTracking.DTO.ChangeDetailsRowDTO>), 200)]
        [ServiceFilter(typeof(ReportChangesViewAttribute))]
        [HttpGet("{id}/details")]
        public virtual async Task<IActionResult> GetObjectChangeDetails([Range(0, int.MaxValue)] int id)
        {
            // The id is passed straight to the service, with no check here that the change exists.
            var changeDetails = await objectDetailsService.GetReportChangeDetails(id);
            return OkWithSanitization(changeDetails);
        }

        /// <summary>
        /// Edits are gated by a separate documentation-edit filter rather than the view filter used
        /// for GET.
        /// </summary>
        [ServiceFilter(typeof(ReportChangeDocumentationEditAttribute))]
        [HttpPost("update-description")]
        public virtual async Task<IActionResult> UpdateDescription([FromForm] DescriptionUpdateDTO descriptionUpdateDTO)
        {
            // The generic argument makes the shared command service act on ReportsChanges
            // entities.
            var response = await editService.UpdateDescription<ReportsChanges>(descriptionUpdateDTO);
            return Ok(response);
        }
    }
}
