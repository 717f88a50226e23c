/*
 * Admin-only write endpoints for user groups. Each one takes form data and hands it straight to
 * the user group write service. Create returns whatever count the service yields, while update and
 * delete return an empty 200 once the service finishes.
 */
using Brivitro.Api.Attributes.Admin;
using Brivitro.Repository.Services.Features.Permissions.UserGroups.DTO;
using Brivitro.Repository.Services.Features.Permissions.UserGroups.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Api.Controllers.Api.Users;

[ApiController]
[Authorize]
[Route("api/[controller]")]
public class UserGroupsWriteController : ControllerBase
{
    private readonly IUsersGroupWriteService service;

    public UserGroupsWriteController(IUsersGroupWriteService usersGroupWriteService)
    {
        service = usersGroupWriteService;
    }

    /// <summary>
    /// ServiceFilter resolves AdminAttribute from the DI container for each request, so it must be
    /// registered there or the action cannot run.
    /// </summary>
    [ServiceFilter(typeof(AdminAttribute))]
    [HttpPost("create")]
    public async Task<IActionResult> Create([FromForm] UserGroupInputDTO userGroupCreateDTO)
    {
        var grantsCount = await service.Create(userGroupCreateDTO);
        return Ok(grantsCount);
    }

    [ServiceFilter(typeof(AdminAttribute))]
    [HttpPost("update")]
    public async Task<IActionResult> Update([FromForm] int userId, [FromForm] IEnumerable<int> ids)
    {
        // A null ids value is replaced by an empty array before the service sees it.
        await service.Update(userId, ids ?? Array.Empty<int>());
        return Ok();
    }

    [ServiceFilter(typeof(AdminAttribute))]
    [HttpPost("delete")]
    public async Task<IActionResult> Delete([FromForm] UserGroupInputDTO input)
    {
        await service.Delete(input);
        return Ok();
    }
}
