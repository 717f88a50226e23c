/*
 * Serves GET api/Visualizations/{id} by sending the bound GetVisualizationQuery through MediatR
 * and converting the handler's result with ToActionResult, using 200 as the status code.
 */
using Brivitro.Api.Attributes.Admin;
using Brivitro.Api.Controllers.Api.Base;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.Dashboards.Widgets.Queries.GetVisualization;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Api.Controllers.Api.Dashboards
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public sealed class VisualizationsController : Base.ControllerBase
    {
        private IMediator _mediator;

        public VisualizationsController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> GetVisualization([FromRoute] GetVisualizationQuery visualizationQuery, CancellationToken cancellationToken = default)
        {
            var result =
                await _mediator.Send(visualizationQuery, cancellationToken);

            return result.ToActionResult(HttpStatusCode.OK);
        }
    }
}
