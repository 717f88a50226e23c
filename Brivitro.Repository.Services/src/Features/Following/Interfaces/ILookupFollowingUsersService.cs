namespace Brivitro.Repository.Services.Features.Following.Interfaces;

/// <summary>
/// Users who follow the given lookups, or their data source.
/// </summary>
public interface ILookupFollowingUsersService : INotificationUsersService
{
}
