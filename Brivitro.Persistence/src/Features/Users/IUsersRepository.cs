namespace Brivitro.Persistence.Features.Users;

/// <summary>
/// Read access to user state.
/// </summary>
public interface IUsersRepository
{
    /// <summary>
    /// Checks if the user associated with the given user ID is active.
    /// </summary>
    /// <param name="userId">The ID of the user to check.</param>
    /// <param name="cancellationToken">A cancellation token to cancel the asynchronous operation.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains a boolean value indicating whether the user is active.</returns>
    Task<bool> IsActiveUserAsync(int userId, CancellationToken cancellationToken = default);
}
