/*
 * Builds a FollowerDTO from a following record, taking Email and Login from its loaded User and
 * the id from UserId.
 */
using Brivitro.Repository.Services.Features.Users.DTO;

namespace Brivitro.Repository.Services.Features.Following.Tools;

public static class FollowingToFollowDTOMapper
{
    public static FollowerDTO Map(EntityFrameworkModel.Models.Following data)
    {
        return new FollowerDTO
        {
            Email = data.User.Email,
            Login = data.User.Login,
            Id = data.UserId
        };
    }
}
