/*
 * Serves GET api/DashboardsDatasets by sending a GetDashboardsDatasetsQuery through MediatR and
 * converting the handler's result into a response with ToActionResult, using 200 as the status
 * code.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Brivitro.Api.Attributes.DocumentationViewPermission;
using System.Net;
using System.Threading.Tasks;
using Brivitro.Api.Controllers.Api.Base;
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.Dashboards.Widgets.Queries.GetDatasets;
using System.Threading;

namespace Brivitro.Api.Controllers.Api.Dashboards
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public sealed class DashboardsDatasetsController : Base.ControllerBase
    {
        private IMediator _mediator;

        public DashboardsDatasetsController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<IActionResult> GetAllDashboardDatasets([FromRoute] GetDashboardsDatasetsQuery getDashboardDatasetsQuery, CancellationToken cancellationToken = default)
        {
            var result =
                await _mediator.Send(getDashboardDatasetsQuery, cancellationToken);

            return result.ToActionResult(HttpStatusCode.OK);
        }
    }
}
