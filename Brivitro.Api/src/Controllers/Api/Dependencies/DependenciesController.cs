/*
 * Serves two authorized reads of dependencies for a database object: what it uses and what uses
 * it. Both endpoints bind the object description, root database id and optional join list from the
 * query string. A dependency view filter from dependency injection runs before each action. The
 * values then go to the dependencies service, and its result is returned with status 200.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Brivitro.Api.Attributes.DocumentationViewPermission;
using Brivitro.Api.Controllers.Api.Interfaces;
using Brivitro.Repository.Services.Features.Dependencies;
using Brivitro.Repository.Services.Features.Dependencies.DTO;
using Brivitro.Repository.Services.Features.Dependencies.Interfaces;
using Brivitro.Repository.Services.JoinDefinitions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;


namespace Brivitro.Api.Controllers.Api.Dependencies
{
    /// <summary>
    /// The [controller] token makes the base route api/dependencies.
    /// </summary>
    [Authorize]
    [Route("api/[controller]")]
    public class DependenciesController : ControllerBase, IDependencies
    {
        private readonly IDependenciesService service;

        public DependenciesController(IDependenciesService dependenciesService)
        {
            service = dependenciesService;
        }

        /// <summary>
        /// ServiceFilter builds DependencyViewAttribute through the service container, so the
        /// filter can receive its own injected services.
        /// </summary>
        [ProducesResponseType(typeof(DependencyObjectDTO), 200)]
        [ServiceFilter(typeof(DependencyViewAttribute))]
        [HttpGet("uses")]
        public virtual async Task<IActionResult> GetUsesDependencies(
            [FromQuery][Required] DependencyInformation dependencyInformation,
            [FromQuery][Required][Range(0, int.MaxValue)] int rootDatabaseId,
            [FromQuery] DependencyJoinsEnum.DependencyJoins[] join = null
        )
        {
            // The service takes the root database id first, then the object, then the join list
            // unchanged.
            var result = await service.GetUsesDependencies(rootDatabaseId, dependencyInformation, join);
            return Ok(result);
        }

        [ProducesResponseType(typeof(IList<DependencyObjectDTO>), 200)]
        [ServiceFilter(typeof(DependencyViewAttribute))]
        [HttpGet("used-by")]
        public virtual async Task<IActionResult> GetUsedByDependencies(
            [FromQuery][Required] DependencyInformation dependencyInformation,
            [FromQuery][Required][Range(0, int.MaxValue)] int rootDatabaseId,
            [FromQuery] DependencyJoinsEnum.DependencyJoins[] join = null
        )
        {
            var result = await service.GetUsedByDependencies(rootDatabaseId, dependencyInformation, join);
            return Ok(result);
        }       
    }
}
