/*
 * Declares a generic CRUD contract over an entity set and a query-provider contract whose optional
 * filters are always typed on Databases, even when Entity is another type.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq.Expressions;

namespace Brivitro.Persistence.Features.Base;

public interface IRepository<T> where T : class
{
    IQueryable<T> Query();
    Task<IList<T>> GetAllAsync(CancellationToken cancellationToken = default);
    Task<T?> GetByIdAsync(int id, CancellationToken cancellationToken = default);
    Task InsertAsync(T entity, CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns void, so callers cannot await completion of the range insert.
    /// </summary>
    void InsertRangeAsync(IEnumerable<T> entities, CancellationToken cancellationToken = default);
    void Delete(T entityToDelete);
    void Delete(IEnumerable<T> entitiesToDelete);
    /// <summary>
    /// Implementations may delete in the database immediately rather than through the change
    /// tracker.
    /// </summary>
    void DeleteWhere(Expression<Func<T, bool>> expression);
    void Update(T entityToUpdate);
    void UpdateRange(IEnumerable<T> entitiesToUpdate);
}

/// <summary>
/// Every filter parameter targets Databases, so the provider maps from database rows to Entity or
/// TResult.
/// </summary>
public interface IQueryProvider<Entity>
{
    Task<IQueryable<Entity>> GetBaseQueryAsync(
        Expression<Func<Databases, bool>>? filterExpression = null, CancellationToken cancellationToken = default);
    
    IQueryable<Entity> GetBaseQueryWithoutPermissions(
        Expression<Func<Databases, bool>>? filterExpression = null);
    
    public IQueryable<TResult> GetBaseQueryWithoutPermissions<TResult>(
        Expression<Func<Databases, bool>>? filterExpression = null);

    Task<IQueryable<TResult>> GetProjectedBaseQueryAsync<TResult>(
        Expression<Func<Databases, bool>>? filterExpression = null, CancellationToken cancellationToken = default);

}
