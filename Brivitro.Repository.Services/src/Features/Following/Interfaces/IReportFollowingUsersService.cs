namespace Brivitro.Repository.Services.Features.Following.Interfaces;

/// <summary>
/// Users who follow the given reports, or their data source.
/// </summary>
public interface IReportFollowingUsersService : INotificationUsersService
{
}
