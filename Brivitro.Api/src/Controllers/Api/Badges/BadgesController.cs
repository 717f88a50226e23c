using Brivitro.Api.Extensions;
using Brivitro.Application.Features.Badges.Commands.AddLink;
using Brivitro.Application.Features.Badges.Commands.DeleteLink;
using Brivitro.Application.Features.Badges.Commands.EditLink;
using Brivitro.Application.Features.Badges.Queries.GetLinksAssets;
using Brivitro.Application.Features.Badges.Queries.GetLinksAssetsCount;
using Brivitro.Application.Features.Badges.Queries.GetLinksForObject;
using Brivitro.Application.Features.Badges.Queries.GetLinksLog;
using Brivitro.Application.Features.Badges.Queries.GetLinksLogCount;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Api.Controllers.Api.Badges
{
    /// <summary>
    /// Every action requires an authenticated caller. ControllerBase here resolves to the MVC type
    /// because the Api.Base namespace is not imported, so no response passes through
    /// OkWithSanitization.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class BadgesController : ControllerBase
    {
        private readonly IMediator asr;

        /// <summary>
        /// Actions hold no logic. Each sends the bound request through the mediator unchanged and
        /// passes the cancellation token on, so an aborted request can stop the handler.
        /// </summary>
        public BadgesController(IMediator mediator)
        {
            asr = mediator;
        }

        /// <summary>
        /// Gets badges for given object. The URL must contain object class (database - 1, tables - 2, etc.) and object id to identify the object.
        /// </summary>
        [HttpGet("links")]
        public async Task<IActionResult> GetBadgesForObject([FromQuery] GetLinksForObjectQuery query, CancellationToken cancellationToken = default)
        {
            var result = await asr.Send(query, cancellationToken);
            return result.ToActionResult(System.Net.HttpStatusCode.OK);
        }

        /// <summary>
        /// Adds a new link definition for given object. It creates definition and one link definition for this object.
        /// </summary>
        [HttpPost("links/add")]
        public async Task<IActionResult> AddLink([FromBody] AddLinkCommand addLinkCommand, CancellationToken cancellationToken = default)
        {
            var result = await asr.Send(addLinkCommand, cancellationToken);
            return result.ToActionResult(System.Net.HttpStatusCode.OK);
        }

        /// <summary>
        /// Edits link definition. Its possible to move link to different definition by updating <c>definitionId</c> property.
        /// </summary>
        [HttpPost("links/edit")]
        public async Task<IActionResult> EditLink([FromBody] EditLinkCommand editLinkCommand, CancellationToken cancellationToken = default)
        {
            // Edit and delete are POST routes under links/, like add. Clients call these exact
            // paths and verbs, so changing either breaks callers.
            var result = await asr.Send(editLinkCommand, cancellationToken);
            return result.ToActionResult(System.Net.HttpStatusCode.OK);
        }

        /// <summary>
        /// Deletes link definition. It deletes even if there are more link definitions for one definition.
        /// </summary>
        [HttpPost("links/delete")]
        public async Task<IActionResult> DeleteLink([FromBody] DeleteLinkCommand deleteLinkCommand, CancellationToken cancellationToken = default)
        {
            var result = await asr.Send(deleteLinkCommand, cancellationToken);
            return result.ToActionResult(System.Net.HttpStatusCode.OK);
        }

        /// <summary>
        /// Gets badge log from given period. Dates must be in UTC. The more data you take in single query, the more performance cost it has.
        /// </summary>
        [HttpGet("log")]
        [ProducesResponseType<Public.Models.Public.v1.Common.CollectionResponse<Persistence.Features.Badges.Models.BadgeLinkLogEntryDTO>>(StatusCodes.Status200OK)]
        public async Task<IActionResult> GetBadgesLog([FromQuery] GetLinksLogQuery getLinksLogQuery, CancellationToken cancellationToken = default)
        {
            // The ProducesResponseType above only documents the 200 body. It neither converts nor
            // checks the value the handler returns.
            var result = await asr.Send(getLinksLogQuery, cancellationToken);
            return result.ToActionResult(System.Net.HttpStatusCode.OK);
        }

        /// <summary>
        /// Gets badge log count from given period.
        /// </summary>
        [HttpGet("log/count")]
        [ProducesResponseType<int>(StatusCodes.Status200OK)]
        public async Task<IActionResult> GetBadgesLogCount([FromQuery] GetLinksLogCountQuery getLinksLogCountQuery, CancellationToken cancellationToken = default)
        {
            var result = await asr.Send(getLinksLogCountQuery, cancellationToken);
            return result.ToActionResult(System.Net.HttpStatusCode.OK);
        }

        /// <summary>
        /// Gets badge assets from given group (Databases, Datasources, Tables, etc.).
        /// </summary>
        [HttpGet("assets/{Group}")]
        [ProducesResponseType<Public.Models.Public.v1.Common.CollectionResponse<Persistence.Features.Badges.Models.BadgeLinkAssetDTO>>(StatusCodes.Status200OK)]
        public async Task<IActionResult> GetBadgesAssets([FromQuery] GetLinksAssetsQuery getLinksAssetsQuery, CancellationToken cancellationToken = default)
        {
            // FromQuery binds the whole query object from the query string, so its property names
            // are part of the contract with clients.
            var result = await asr.Send(getLinksAssetsQuery, cancellationToken);
            return result.ToActionResult(System.Net.HttpStatusCode.OK);
        }

        /// <summary>
        /// Gets count of badge assets from given group (Databases, Datasources, Tables, etc.).
        /// </summary>
        [HttpGet("assets/{Group}/count")]
        [ProducesResponseType<int>(StatusCodes.Status200OK)]
        public async Task<IActionResult> GetBadgesAssetsCount([FromQuery] GetLinksAssetsCountQuery getLinksAssetsCountQuery, CancellationToken cancellationToken = default)
        {
            var result = await asr.Send(getLinksAssetsCountQuery, cancellationToken);
            return result.ToActionResult(System.Net.HttpStatusCode.OK);
        }
    }
}
