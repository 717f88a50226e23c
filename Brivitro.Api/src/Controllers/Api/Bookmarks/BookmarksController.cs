/*
 * Exposes bookmark operations over HTTP under api/bookmarks, and every action requires an
 * authenticated caller. Each action binds a command or query object from the body or query string
 * and sends it through MediatR, which passes it to the handler registered for that type. The
 * action then turns the returned result into a response with ToActionResult, passing the status
 * code to use. The controller holds no state beyond the injected mediator, so the actions are
 * independent and can be called in any order.
 */
using Brivitro.Api.Extensions;
using Brivitro.Application.Features.Bookmarks.Commands.CreateBookmark;
using Brivitro.Application.Features.Bookmarks.Commands.DeleteBookmark;
using Brivitro.Application.Features.Bookmarks.Queries.GetBookmarkAssetCount;
using Brivitro.Application.Features.Bookmarks.Queries.GetBookmarkAssets;
using Brivitro.Application.Features.Bookmarks.Queries.GetBookmarkExists;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Api.Controllers.Api.Bookmarks
{
    /// <summary>
    /// [ApiController] makes ASP.NET Core return a 400 before the action runs when the bound model
    /// fails validation.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class BookmarksController : ControllerBase
    {
        private IMediator _mediator;

        public BookmarksController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [ProducesResponseType(typeof(int), (int)System.Net.HttpStatusCode.OK)]
        [ProducesResponseType(typeof(IEnumerable<Persistence.Common.Errors.ApplicationError>), (int)System.Net.HttpStatusCode.BadRequest)]

        [HttpPost]
        public async Task<IActionResult> CreateBookmark([FromBody] CreateBookmarkCommand command, CancellationToken ct = default)
        {
            // ASP.NET Core binds the CancellationToken to the request's abort signal, and it is
            // passed on so the handler can stop if the client disconnects.
            var bookmarkIdResult = await _mediator.Send(command, ct);
            // Created is passed as the status for this result, while the read actions below pass
            // OK.
            return bookmarkIdResult.ToActionResult(System.Net.HttpStatusCode.Created);
        }

        [ProducesResponseType(typeof(IEnumerable<Public.Models.Public.v1.Common.CollectionResponse<GetBookmarkAssetResponse>>), (int)System.Net.HttpStatusCode.OK)]
        [ProducesResponseType(typeof(IEnumerable<Persistence.Common.Errors.ApplicationError>), (int)System.Net.HttpStatusCode.BadRequest)]

        [HttpGet("assets")]
        public async Task<IActionResult> GetBookmarkAssets([FromQuery] GetBookmarkAssetsQuery bookmarkAssetsQuery, CancellationToken ct = default)
        {
            // Query-string values are bound onto the properties of GetBookmarkAssetsQuery, which
            // is sent unchanged to its handler.
            var bookmarkAssetsResult = await _mediator.Send(bookmarkAssetsQuery, ct);
            return bookmarkAssetsResult.ToActionResult(System.Net.HttpStatusCode.OK);
        }

        [ProducesResponseType(typeof(IEnumerable<int>), (int)System.Net.HttpStatusCode.OK)]
        [ProducesResponseType(typeof(IEnumerable<Persistence.Common.Errors.ApplicationError>), (int)System.Net.HttpStatusCode.BadRequest)]

        [HttpGet("assets/count")]
        public async Task<IActionResult> GetBookmarkAssetCount([FromQuery] GetBookmarkAssetCountQuery bookmarkAssetsQuery, CancellationToken ct = default)
        {
            // Same steps as the asset listing, but the query type sends it to the count handler.
            var bookmarkAssetsResult = await _mediator.Send(bookmarkAssetsQuery, ct);
            return bookmarkAssetsResult.ToActionResult(System.Net.HttpStatusCode.OK);
        }

        [ProducesResponseType(typeof(BookmarkExistsResponse), (int)System.Net.HttpStatusCode.OK)]
        [ProducesResponseType(typeof(IEnumerable<Persistence.Common.Errors.ApplicationError>), (int)System.Net.HttpStatusCode.BadRequest)]

        [HttpGet("exists")]
        public async Task<IActionResult> Exists([FromQuery] GetBookmarkExistsQuery getBookmarkExistsQuery, CancellationToken ct = default)
        {
            var getBookmarkExistResult = await _mediator.Send(getBookmarkExistsQuery, ct);
            return getBookmarkExistResult.ToActionResult(System.Net.HttpStatusCode.OK);
        }

        [ProducesResponseType(typeof(int), (int)System.Net.HttpStatusCode.OK)]
        [ProducesResponseType(typeof(IEnumerable<Persistence.Common.Errors.ApplicationError>), (int)System.Net.HttpStatusCode.BadRequest)]
        [ProducesResponseType(typeof(IEnumerable<Persistence.Common.Errors.ApplicationError>), (int)System.Net.HttpStatusCode.NotFound)]

        [HttpPost("delete")]
        public async Task<IActionResult> DeleteBookmark([FromBody] DeleteBookmarkCommand deleteBookmarkCommand, CancellationToken ct = default)
        {
            // Deletion is a POST to the delete route with the command in the body, not an HTTP
            // DELETE, and NoContent is passed as the status for the result.
            var bookmarkResult = await _mediator.Send(deleteBookmarkCommand, ct);
            return bookmarkResult.ToActionResult(System.Net.HttpStatusCode.NoContent);
        }
    }
}
