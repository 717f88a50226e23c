/*
 * Read-only admin endpoints for permission groups: a plain list optionally narrowed by user id, a
 * Sieve-driven data grid page with a matching count endpoint, and a single group by id. Each one
 * forwards to IGroupsReadService and returns its result with 200.
 */
using Brivitro.Api.Attributes.Admin;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Permissions.Models;
using Brivitro.Persistence.Common.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;
using System.ComponentModel.DataAnnotations;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Api.Controllers.Api.Groups
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class GroupsController : ControllerBase
    {
        private readonly IGroupsReadService service;

        public GroupsController(IGroupsReadService groupsReadService)
        {
            service = groupsReadService;
        }

        [HttpGet]
        [ServiceFilter(typeof(AdminAttribute))]
        public async Task<IActionResult> GetGroups([FromQuery] int? userId)
        {
            // Omitting userId from the query passes null to the service, which then decides how to
            // treat an unfiltered request.
            var groups = await service.GetCollection(userId);
            return Ok(groups);
        }

        [HttpGet("dataGrid")]
        [ServiceFilter(typeof(AdminAttribute))]
        [ProducesResponseType(typeof(CollectionDTO<GroupDTO>), 200)]
        [Authorize]
        public async Task<IActionResult> GetGroupsDataGrid([Required][FromQuery] SieveModel sieveModel, CancellationToken ct = default)
        {
            var groups = await service.GetGroupsDataGridAsync(sieveModel, ct);
            return Ok(groups);
        }

        [HttpGet("dataGrid/count")]
        [ServiceFilter(typeof(AdminAttribute))]
        [ProducesResponseType(typeof(int), 200)]
        [Authorize]
        public async Task<IActionResult> GetGroupsDataGridCount([Required][FromQuery] SieveModel sieveModel, CancellationToken ct = default)
        {
            // Takes the same SieveModel shape as the grid endpoint, so a client can send identical
            // filters to get the total number of matching rows.
            var groupsCount = await service.GetGroupsDataGridCountAsync(sieveModel, ct);
            return Ok(groupsCount);
        }

        [HttpGet("{id}")]
        [ServiceFilter(typeof(AdminAttribute))]
        public async Task<IActionResult> GetGroup(int id)
        {
            // A null result is still passed to Ok, which the default ASP.NET Core formatters turn
            // into a 204 rather than a 404.
            var group = await service.GetGroup(id);
            return Ok(group);
        }
    }
}
