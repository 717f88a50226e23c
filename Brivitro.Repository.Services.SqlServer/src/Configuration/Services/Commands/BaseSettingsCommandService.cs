/*
 * Provides a shared save routine that makes a stored group of configuration rows match a new set
 * of rows, key by key. A filter expression picks the stored rows that belong to the group.
 * Matching rows are updated, rows with no new value are deleted, new keys are inserted, and
 * everything is committed in a single SaveChangesAsync call.
 */
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.SharedExceptions.Exceptions.Known;
using System.Linq.Expressions;

namespace Brivitro.Repository.Services.SqlServer.Features.Configuration.Services.Commands;

public abstract class BaseSettingsCommandService : BaseService
{
    public BaseSettingsCommandService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    /// <summary>
    /// The filter sets the scope of deletion: only rows it selects can be removed, and rows outside
    /// it are never touched, even if their keys appear in configToUpdate.
    /// </summary>
    protected async Task SaveSettings(IEnumerable<EntityFrameworkModel.Models.Configuration> configToUpdate, Expression<Func<EntityFrameworkModel.Models.Configuration, bool>> existingConfigFilter, CancellationToken ct = default)
    {
        List<EntityFrameworkModel.Models.Configuration> existingConfigurations = await RepositoryContext.Configuration
            .Where(existingConfigFilter)
            .ToListAsync();

        foreach (var configuration in existingConfigurations)
        {
            // A stored row with no matching key, or whose match has a null Value, gets a null
            // here. For example, stored keys A and B with new rows A="1" and C="2" leave A set to
            // "1" and B deleted.
            var value = configToUpdate.FirstOrDefault(x => x.Key?.Equals(configuration.Key) ?? false)?.Value;

            if (value != null)
            {
                configuration.Value = value;
            }
            else
            {
                RepositoryContext.Configuration.Remove(configuration);
            }
        }

        // Continuing the example, C is not among the stored keys, so it is inserted as a new row,
        // while A is not added a second time.
        foreach (var configuration in configToUpdate.Where(x => !existingConfigurations.Any(y => y.Key.Equals(x.Key))))
        {
            RepositoryContext.Configuration.Add(configuration);
        }

        // All updates, deletions and inserts are pending until this call and are committed
        // together.
        await RepositoryContext.SaveChangesAsync(ct);
    }
}
