namespace Brivitro.Repository.Services.Features.Following.Interfaces;

/// <summary>
/// Users who follow the given objects directly.
/// </summary>
public interface IFollowingUsersService : INotificationUsersService
{
}
