/*
 * Implements IRepository over the DbSet<T> taken from the injected context. Reads query that set
 * directly. Insert, Delete and Update only change tracker state, and the changes are written when
 * the context is saved. DeleteWhere instead deletes in the database immediately.
 */
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace Brivitro.Persistence.Features.Base;

internal abstract class Repository<T>: IRepository<T> where T: class
{
    CustomRepositoryContext? _dbContext;
    protected readonly DbSet<T>? table;

    protected Repository(CustomRepositoryContext customRepositoryContext)
    {
        _dbContext = customRepositoryContext;
        // The set is resolved once per repository and shared with subclasses through table.
        table = _dbContext.Set<T>();
    }

    public IQueryable<T> Query() => table.AsQueryable();
    
    public async Task<IList<T>> GetAllAsync(CancellationToken cancellationToken = default) =>
        await table.ToListAsync(cancellationToken);

    /// <summary>
    /// FindAsync checks already-tracked entities before querying, and it expects a single integer
    /// primary key.
    /// </summary>
    public async Task<T?> GetByIdAsync(int id, CancellationToken cancellationToken = default) =>
        await table.FindAsync(new object[] { id }, cancellationToken: cancellationToken);

    public virtual async Task InsertAsync(T entity, CancellationToken cancellationToken = default) =>
        await table.AddAsync(entity, cancellationToken);

    public virtual void InsertRangeAsync(IEnumerable<T> entities, CancellationToken cancellationToken = default)
        => table.AddRangeAsync(entities, cancellationToken);

    public virtual void Delete(T entityToDelete)
    {
        // A detached entity is attached first, so Remove can mark it Deleted by its key.
        if (_dbContext.Entry(entityToDelete).State == EntityState.Detached)
        {
            table.Attach(entityToDelete);
        }
        
        table.Remove(entityToDelete);
    }

    public virtual void Delete(IEnumerable<T> entitiesToDelete)
    {
        foreach (var entityToDelete in entitiesToDelete)
        {
            Delete(entityToDelete);
        }
    }

    /// <summary>
    /// ExecuteDelete runs a DELETE at once and does not wait for SaveChanges.
    /// </summary>
    public virtual void DeleteWhere(Expression<Func<T, bool>> expression)
        => table.Where(expression).ExecuteDelete();

    public virtual void Update(T entityToUpdate)
    {
        table.Attach(entityToUpdate);
        // Marking the whole entity Modified makes the save write every mapped column, not only
        // changed ones.
        _dbContext.Entry(entityToUpdate).State = EntityState.Modified;
    }
    
    public virtual void UpdateRange(IEnumerable<T> entitiesToUpdate)
        => table.UpdateRange(entitiesToUpdate);
}
