namespace Brivitro.Repository.Services.Features.Following.Interfaces;

/// <summary>
/// Users who follow the given tables, or their data source.
/// </summary>
public interface ITableFollowingUsersService : INotificationUsersService
{
}
