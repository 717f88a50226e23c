/*
 * Pairs the identifier of one user with the identifier of one group.
 */
namespace Brivitro.Repository.Services.Features.Permissions.UserGroups.DTO;

public class UserGroupInputDTO
{
    public int UserId { get; set; }
    public int GroupId { get; set; }
}
