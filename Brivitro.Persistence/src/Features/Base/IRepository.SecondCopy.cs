using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Persistence.Features.Base;

/// <summary>
/// Generic data access; writes are only staged until the unit of work saves.
/// </summary>
public interface IRepository<T> where T : class
{
    IQueryable<T> Query();
    Task<IList<T>> GetAllAsync(CancellationToken cancellationToken = default);
    Task<T> GetByIdAsync(int id, CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns void despite the Async name, so the caller cannot await it.
    /// </summary>
    void InsertRangeAsync(IEnumerable<T> entities, CancellationToken cancellationToken = default);
    Task InsertAsync(T entity, CancellationToken cancellationToken = default);
    void Delete(T entityToDelete);
    void Delete(IEnumerable<T> entitiesToDelete);
    /// <summary>
    /// The expression picks which entities to delete.
    /// </summary>
    void DeleteWhere(Expression<System.Func<T, bool>> expression);
    void Update(T entityToUpdate);
    void UpdateRange(IEnumerable<T> entitiesToUpdate);
}
