using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage;

namespace Brivitro.UserContext.Features.RepositoryConnection
{
    /// <summary>
    /// Runs a unit of work through the context's execution strategy inside one user transaction: the work is
    /// told which attempt it is (0 first), its changes are saved and the transaction is committed.
    /// </summary>
    public static class SqlExecutionStrategy
    {
        public static Task ExecuteAsync(DbContext context, Func<IExecutionStrategy> createStrategy,
            Func<byte, Task> operation, CancellationToken cancellationToken = default)
        {
            byte tries = 0;
            return createStrategy().ExecuteAsync(async ct =>
            {
                var attempt = tries++;
                if (attempt == 0)
                {
                    await context.Database.UseUserTransactionAsync(ct);
                }
                await operation(attempt);
                await context.SaveChangesAsync(ct);
                await context.Database.CommitTransactionAsync(ct);
            }, cancellationToken);
        }
    }

    public static class DatabaseFacadeTransactionExtensions
    {
        /// <summary>Drops a transaction left by a failed attempt and opens a new one.</summary>
        public static async Task UseUserTransactionAsync(this DatabaseFacade database, CancellationToken cancellationToken = default)
        {
            if (database.CurrentTransaction != null)
            {
                await database.CurrentTransaction.DisposeAsync();
            }
            await database.BeginTransactionAsync(cancellationToken);
        }
    }
}
