/*
 * Holds a follower's login, email and numeric Id.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.Users.DTO;

public class FollowerDTO
{
    public string Login { get; set; }
    public string Email { get; set; }
    public int Id { get; set; }
}
