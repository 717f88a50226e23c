namespace Brivitro.Persistence.Common.Services;

public interface IBackgroundServiceContext
{
    /// <summary>
    /// Lets shared code tell a background job from a user request, where no current user is
    /// present.
    /// </summary>
    bool IsBackgroundService { get; }
}
