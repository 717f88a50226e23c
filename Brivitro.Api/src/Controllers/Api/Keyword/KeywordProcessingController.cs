/*
 * Starts, clears and reports on the keyword data build, using the background-processing tracker so
 * that a run and a clear do not begin while either one is in progress. Run starts generation on a
 * detached task with its own service scope and returns at once. Clear runs inside the request and
 * resets the tracker when it finishes. The status, existence and admin-permission endpoints are
 * plain reads that a client can poll.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Repository.Services.Features.Keyword.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.EntityFrameworkCore;
using System.Diagnostics.Contracts;

namespace Brivitro.Api.Controllers.Api.Keyword;

[Authorize]
[ApiController]
[Route("api/[controller]")]
public class KeywordProcessingController : Controller
{
    private readonly IKeywordProcessingService keywordProcessingService;
    private readonly IServiceScopeFactory serviceScopeFactory;
    private readonly IKeywordsBackgroundProcessing keywordsBackgroundProcessing;
    private readonly IPermissionService repositoryPermissionService;

    public KeywordProcessingController(IKeywordProcessingService keywordProcessingService,
                                       IServiceScopeFactory serviceScopeFactory,
                                       IKeywordsBackgroundProcessing keywordsBackgroundProcessing,
                                       IPermissionService repositoryPermissionService)
    {
        this.keywordProcessingService = keywordProcessingService;
        this.serviceScopeFactory = serviceScopeFactory;
        this.keywordsBackgroundProcessing = keywordsBackgroundProcessing;
        this.repositoryPermissionService = repositoryPermissionService;
    }

    [HttpPost("run")]
    [ProducesResponseType(typeof(void), 204)]
    public IActionResult Run()
    {
        // An in-progress operation gets the same 204 as a fresh start, so a caller has to poll
        // status to tell the two apart.
        if (keywordsBackgroundProcessing.IsProcessing())
        {
            return NoContent();
        }

        // The service of the run is made while the request lasts: its current user is read from the request, which
        // the run outlives.
        var scope = serviceScopeFactory.CreateScope();
        var keywordProcessingService = scope.ServiceProvider.GetRequiredService<IKeywordProcessingService>();
        // The tracker is marked as started before the task is queued, so a status call made right
        // after this request already reports true.
        keywordsBackgroundProcessing.Start();
        Task.Run(async () =>
        {
            // The task, not the request, disposes the scope, and it does so only once generation
            // has finished.
            using (scope)
            {
                await keywordProcessingService.GenerateData();
            }
        });
        return NoContent();
    }

    [HttpPost("clear")]
    [ProducesResponseType(typeof(void), 204)]
    public async Task<IActionResult> Clear()
    {
        if (keywordsBackgroundProcessing.IsProcessing())
        {
            return NoContent();
        }

        keywordsBackgroundProcessing.Start();

        // Clear is awaited inside the request, so the response is sent only after clearing ends.
        try
        {
            await keywordProcessingService.Clear();
        }
        finally
        {
            // The tracker is stopped in finally, so a failing clear cannot leave it stuck as
            // processing and block later runs and clears.
            keywordsBackgroundProcessing.Stop();
        }


        return NoContent();
    }

    [HttpGet("status")]
    [ProducesResponseType(typeof(bool), 200)]
    public IActionResult GetStatus()
    {
        return Ok(keywordsBackgroundProcessing.IsProcessing());
    }

    [HttpGet("exist")]
    [ProducesResponseType(typeof(bool), 200)]
    public async Task<IActionResult> Exist(CancellationToken cancellationToken = default)
    {
        return Ok(await keywordProcessingService.Exists(cancellationToken));
    }

    [HttpGet("hasPermission")]
    [ProducesResponseType(typeof(bool), 200)]
    public async Task<IActionResult> HasPermission()
    {
        // A caller without the admin action still gets 200, with false in the body, rather than a
        // refused request.
        return Ok(await repositoryPermissionService.IsUserPermittedAsync(RoleAction.Admin));
    }
}
