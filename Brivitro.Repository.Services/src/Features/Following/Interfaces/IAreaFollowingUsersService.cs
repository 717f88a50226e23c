namespace Brivitro.Repository.Services.Features.Following.Interfaces;

/// <summary>
/// Users who follow the given areas, or the domains they belong to.
/// </summary>
public interface IAreaFollowingUsersService : INotificationUsersService
{
}
