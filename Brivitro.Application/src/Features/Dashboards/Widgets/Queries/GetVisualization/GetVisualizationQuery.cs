/*
 * Carries the request for one widget's visualization: the widget id from the route, plus a
 * refresh-cache flag and input parameters from the query string.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Widgets;
using System.Collections.Generic;

namespace Brivitro.Application.Features.Dashboards.Widgets.Queries.GetVisualization
{
    public class GetVisualizationQuery : IQueryRequest<VisualizationResponse>
    {
        [FromRoute]
        public int Id { get; init; }
        [FromQuery]
        public bool RefreshCache { get; init; }
        /// <summary>
        /// Starts as an empty list, so a request without parameters reaches the handler with zero
        /// parameters rather than null.
        /// </summary>
        [FromQuery]
        public List<InputParameter> Parameters { get; set; } = new List<InputParameter>();
    }
}
