/*
 * Repository for trigger entities built on the generic base repository, adding two id-based
 * lookups that run against the context passed to the constructor. One lookup loads a trigger
 * together with its table and that table's database in a single query. The other lookup only
 * reports whether a trigger with the id exists.
 */
using Brivitro.Persistence.Features.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Triggers = Brivitro.Repository.EntityFrameworkModel.Models.Triggers;
using Microsoft.EntityFrameworkCore;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.User;
using Brivitro.UserContext.Features.RepositoryConnection;

namespace Brivitro.Persistence.Features.Triggers;
using Triggers = Brivitro.Repository.EntityFrameworkModel.Models.Triggers;

internal sealed class TriggersRepository : Repository<Triggers>, ITriggersRepository
{
    private CustomRepositoryContext customRepositoryContext;

    public TriggersRepository(CustomRepositoryContext customRepositoryContext)
        : base(customRepositoryContext)
    {
        this.customRepositoryContext = customRepositoryContext;
    }

    /// <summary>
    /// Returns null when no trigger matches the id. Include and ThenInclude load Table and
    /// Table.Database eagerly, so callers can read the database without another query.
    /// </summary>
    public async Task<Triggers> GetWithDatabaseByIdAsync(int id, CancellationToken cancellationToken = default)
    {
        return await customRepositoryContext.Triggers
            .Include(trigger => trigger.Table).ThenInclude(table => table.Database)
            .FirstOrDefaultAsync(trigger => trigger.TriggerId == id, cancellationToken);
    }

    /// <summary>
    /// AnyAsync returns only a boolean, so no trigger entity is materialized.
    /// </summary>
    public async Task<bool> ExistsAsync(int id, CancellationToken cancellationToken = default)
    {
        return await customRepositoryContext.Triggers.AnyAsync(trigger => trigger.TriggerId == id, cancellationToken);
    }
}
