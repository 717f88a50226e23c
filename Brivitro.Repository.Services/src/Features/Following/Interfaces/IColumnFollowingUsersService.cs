namespace Brivitro.Repository.Services.Features.Following.Interfaces;

/// <summary>
/// Users who follow the given columns, their table or its data source.
/// </summary>
public interface IColumnFollowingUsersService : INotificationUsersService
{
}
