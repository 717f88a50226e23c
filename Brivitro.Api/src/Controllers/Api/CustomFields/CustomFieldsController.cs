/*
 * Exposes HTTP endpoints under api/CustomFields for reading and changing custom field definitions,
 * all behind [Authorize]. Most actions wrap their input in a MediatR query or command, send it
 * through the injected IMediator, and turn the handler's result into a response with
 * ToActionResult, passing the status code to use. GetType and GetValues instead call the injected
 * definitions service directly and return its data with Ok. Both dependencies are set once in the
 * constructor and shared by every action.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Api.Attributes;
using Brivitro.Api.Attributes.Admin;
using Brivitro.Api.Attributes.DocumentationViewPermission;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.CustomFields.Commands.AddCustomField;
using Brivitro.Application.Features.CustomFields.Commands.DeleteCustomField;
using Brivitro.Application.Features.CustomFields.Commands.PinCustomField;
using Brivitro.Application.Features.CustomFields.Commands.UpdateCustomField;
using Brivitro.Application.Features.CustomFields.Queries.GetAllCustomFieldDefinitions;
using Brivitro.Application.Features.CustomFields.Queries.GetCustomFieldTitle;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Persistence.Features.CustomFields.Models;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Api.Controllers.Api.CustomFields
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class CustomFieldsController : ControllerBase
    {
        /// <summary>
        /// Used only by the endpoints that bypass MediatR; assigned only in the constructor.
        /// </summary>
        private ICustomFieldsDefinitionsService Service { get; set; }
        private readonly IMediator mediator;

        public CustomFieldsController(
            ICustomFieldsDefinitionsService customFieldsDefinitionsService,
            IMediator mediator)
            : base()
        {
            Service = customFieldsDefinitionsService;
            this.mediator = mediator;
        }

        [HttpGet("all")]
        public async Task<IActionResult> GetAll(CancellationToken cancellationToken = default)
        {
            var query = new GetAllCustomFieldDefinitionsQuery();

            var result = await mediator.Send(query, cancellationToken);

            return result.ToActionResult(HttpStatusCode.OK);
        }

        /// <summary>
        /// ServiceFilter resolves AdminAttribute from the dependency injection container and runs
        /// it before the action; the type segment is passed to the service unchanged as a string.
        /// </summary>
        [HttpGet("type/{type}")]
        [ProducesResponseType(typeof(IEnumerable<CustomFieldDefinitionDTO>), 200)]
        [ServiceFilter(typeof(AdminAttribute))]
        public virtual async Task<ActionResult<IEnumerable<CustomFieldDefinitionDTO>>> GetType([FromRoute] string type)
        {
            var result = await Service.GetDefinitionsByType(type);
            return Ok(result);
        }

        /// <summary>
        /// Because the parameter is a complex type marked [FromRoute], the {id} route value is
        /// bound onto the matching property of the query object.
        /// </summary>
        [HttpGet("{id}")]
        public async Task<IActionResult> GetCustomFieldSimpleById(
            [FromRoute] GetCustomFieldSimpleQuery getCustomFieldTitleQuery,
            CancellationToken cancellationToken = default)
        {
            var result = await mediator.Send(getCustomFieldTitleQuery, cancellationToken);
            return result.ToActionResult(HttpStatusCode.OK);
        }

        /// <summary>
        /// Range rejects ids below 1, and [ApiController] turns the failed validation into an
        /// automatic 400 before the body runs, so the service never sees 0 or negative ids.
        /// </summary>
        [HttpGet("{id}/values")]
        [ProducesResponseType(typeof(string[]), 200)]
        [ServiceFilter(typeof(HasAnyDocumentationViewAttribute))]
        public async Task<IActionResult> GetValues([FromRoute][Range(1, int.MaxValue)] int id, CancellationToken ct)
        {
            var result = await Service.GetValues(id, ct);
            return Ok(result);
        }

        [HttpGet("available-visibilities")]
        public async Task<IActionResult> GetCustomFieldAvailableVisibilities(CancellationToken cancellationToken = default)
        {
            var query = new GetCustomFieldAvailableVisibilitiesQuery();

            var result = await mediator.Send(query, cancellationToken);

            return result.ToActionResult(HttpStatusCode.OK);
        }

        /// <summary>
        /// The model is bound from form fields, not a JSON body, and a successful add is reported
        /// as 201 Created through ToActionResult.
        /// </summary>
        [HttpPost("")]
        public async Task<IActionResult> AddCustomField(
            [FromForm] CustomFieldCommandModel model,
            CancellationToken cancellationToken = default)
        {
            var command = new AddCustomFieldCommand(model);

            var result = await mediator.Send(command, cancellationToken);

            return result.ToActionResult(HttpStatusCode.Created);
        }

        /// <summary>
        /// Update is a POST on its own path and also reads form fields; success maps to 200.
        /// </summary>
        [HttpPost("update")]
        public async Task<IActionResult> UpdateCustomField(
                [FromForm] CustomFieldUpdateCommandModel model,
                CancellationToken cancellationToken = default)
        {
            var command = new UpdateCustomFieldCommand(model);

            var result = await mediator.Send(command, cancellationToken);

            return result.ToActionResult(HttpStatusCode.OK);
        }

        /// <summary>
        /// The id segment is bound to customFieldId and pinned comes from the query string, so
        /// pin/5?pinned=true pins field 5; leaving pinned out binds false.
        /// </summary>
        [HttpPost("pin/{id}")]
        public async Task<IActionResult> PinFields([FromRoute(Name = "id")] int customFieldId, [FromQuery] bool pinned)
        {
            var query = new PinCustomFieldCommand(customFieldId, pinned);

            var result = await mediator.Send(query);

            return result.ToActionResult(HttpStatusCode.OK);
        }

        /// <summary>
        /// The customFieldId route segment binds onto the command's matching property, and the
        /// bound command is sent to MediatR unchanged.
        /// </summary>
        [HttpPost("delete/{customFieldId}")]
        public async Task<IActionResult> DeleteCustomField([FromRoute] DeleteCustomFieldCommand command, CancellationToken cancellationToken = default)
        {
            var result = await mediator.Send(command, cancellationToken);

            return result.ToActionResult(HttpStatusCode.OK);
        }
    }
}
