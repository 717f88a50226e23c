/*
 * Pairs one UserDTO with a sequence of GroupDTO values.
 */
using Brivitro.Application.Features.Permissions.Models;

namespace Brivitro.Repository.Services.Features.Users.DTO;
public class UserWithGroupsDTO
{
    public UserDTO User { get; set; }
    public IEnumerable<GroupDTO> Groups { get; set; }
}
