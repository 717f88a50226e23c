using System.Threading;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Triggers;

/// <summary>
/// Repository interface for Triggers.
/// </summary>
public interface ITriggersRepository : Base.IRepository<Repository.EntityFrameworkModel.Models.Triggers>
{
    /// <summary>
    /// Gets trigger object with database.
    /// </summary>
    /// <param name="id">Trigger id</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Trigger object with database.</returns>
    Task<Repository.EntityFrameworkModel.Models.Triggers?> GetWithDatabaseByIdAsync(
        int id,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Checks whether a trigger with the given ID exists and is not deleted.
    /// </summary>
    /// <param name="id">The ID of the trigger to check.</param>
    /// <param name="cancellationToken">The cancellation token to observe while waiting for the task to complete.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains true if the trigger exists and is not deleted, otherwise false.</returns>
    Task<bool> ExistsAsync(int id, CancellationToken cancellationToken = default);
}
