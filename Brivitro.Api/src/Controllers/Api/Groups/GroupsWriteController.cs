/*
 * Admin-only write endpoints for permission groups that bind create and update DTOs from form data
 * and hand create, update and delete by id to a generic management write service.
 */
using Brivitro.Api.Attributes.Admin;
using Brivitro.Repository.Services.Features.Permissions.Groups.DTO;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;

namespace Brivitro.Api.Controllers.Api.Groups
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class GroupsWriteController : ControllerBase
    {
        private readonly IManagementObjectWriteService<GroupCreateDTO, GroupUpdateDTO> service;

        public GroupsWriteController(IManagementObjectWriteService<GroupCreateDTO, GroupUpdateDTO> groupsWriteService)
        {
            service = groupsWriteService;
        }

        [ServiceFilter(typeof(AdminAttribute))]
        [HttpPost("create")]
        public async Task<IActionResult> Create([FromForm] GroupCreateDTO group)
        {
            // The call goes through ICreateService<GroupCreateDTO>; if the injected instance does
            // not implement that interface the cast throws InvalidCastException. The returned id
            // is sent back in the body.
            var id = await ((ICreateService<GroupCreateDTO>)service).Create(group);
            return Ok(id);
        }

        [ServiceFilter(typeof(AdminAttribute))]
        [HttpPost("update")]
        public async Task<IActionResult> Update([FromForm] GroupUpdateDTO group)
        {
            await service.Update(group);
            return Ok();
        }

        [ServiceFilter(typeof(AdminAttribute))]
        [HttpPost("{id}/delete")]
        public async Task<IActionResult> Update([Range(0, int.MaxValue)] int id)
        {
            // Range(0, int.MaxValue) lets id 0 through but rejects negative ids with 400 under
            // [ApiController].
            await service.Delete(id);
            return Ok();
        }
    }
}
