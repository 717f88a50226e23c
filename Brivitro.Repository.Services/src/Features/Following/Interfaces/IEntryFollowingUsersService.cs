namespace Brivitro.Repository.Services.Features.Following.Interfaces;

/// <summary>
/// Users who follow the given glossary entries, or their glossary (a data source).
/// </summary>
public interface IEntryFollowingUsersService : INotificationUsersService
{
}
