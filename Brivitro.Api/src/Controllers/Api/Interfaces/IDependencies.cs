using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.Dependencies;
using Brivitro.Repository.Services.Features.Dependencies.DTO;
using Brivitro.Repository.Services.JoinDefinitions;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Api.Controllers.Api.Interfaces
{
    /// <summary>
    /// Dependency lookups in both directions from one source object.
    /// </summary>
    internal interface IDependencies
    {
        /// <summary>
        ///     Retrieves an "Uses" dependencies.
        /// </summary>
        /// <param name="dependencyInformation">Object containing information about source object.</param>
        /// <param name="rootDatabaseId">Root database ID, used to determine if repository exists etc.</param>
        /// <param name="join">Enum containing information about joins, that need to be executed.</param>
        [HttpGet("dependencies/uses")]
        [ProducesResponseType(typeof(DependencyObjectDTO), StatusCodes.Status200OK)]
        Task<IActionResult> GetUsesDependencies(DependencyInformation dependencyInformation, int rootDatabaseId, DependencyJoinsEnum.DependencyJoins[] join = null);

        /// <summary>
        ///     Retrieves a "Used-by" dependencies.
        /// </summary>
        /// <param name="dependencyInformation">Object containing information about source object.</param>
        /// <param name="rootDatabaseId">Root database ID, used to determine if repository exists etc.</param>
        /// <param name="join">Enum containing information about joins, that need to be executed.</param>
        [HttpGet("dependencies/used-by")]
        [ProducesResponseType(typeof(IList<DependencyObjectDTO>), StatusCodes.Status200OK)]
        Task<IActionResult> GetUsedByDependencies(DependencyInformation dependencyInformation, int rootDatabaseId, DependencyJoinsEnum.DependencyJoins[] join = null);
    }
}
