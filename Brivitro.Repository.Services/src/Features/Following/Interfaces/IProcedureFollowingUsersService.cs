namespace Brivitro.Repository.Services.Features.Following.Interfaces;

/// <summary>
/// Users who follow the given procedures, or their data source.
/// </summary>
public interface IProcedureFollowingUsersService : INotificationUsersService
{
}
