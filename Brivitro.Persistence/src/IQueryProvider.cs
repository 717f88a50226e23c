#nullable disable
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Persistence;

/// <summary>
/// DO NOT USE OUTSIDE FEATURES!
/// Other query providers must be derived from this one!
/// </summary>
internal interface IQueryProvider<TEntity>
{
    // Projected version.
    Task<IQueryable<TResult>> GetProjectedBaseQueryAsync<TResult>(Expression<Func<TEntity, bool>> filterExpression = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Same as the projected base query, but limited to rows the caller may edit in documentation
    /// rather than only view.
    /// </summary>
    Task<IQueryable<TResult>> GetProjectedBaseQueryByDocumentationEditAsync<TResult>(
        Expression<Func<TEntity, bool>> filterExpression = null, CancellationToken cancellationToken = default);

    /// <summary>
    /// Entity form of the edit-permission query; callers that change data should start here rather
    /// than from the view query.
    /// </summary>
    Task<IQueryable<TEntity>> GetBaseQueryByDocumentationEditAsync(Expression<Func<TEntity, bool>> filterExpression = null,
        CancellationToken cancellationToken = default);

    Task<IQueryable<TEntity>> GetBaseQueryAsync(Expression<Func<TEntity, bool>> filterExpression = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Skips permission filtering entirely, so results may include rows the current user cannot
    /// see.
    /// </summary>
    IQueryable<TResult> GetBaseQueryWithoutPermissions<TResult>(Expression<Func<TEntity, bool>> filterExpression = null);
    /// <summary>
    /// The filter is optional; with null the query covers every row of the entity set.
    /// </summary>
    IQueryable<TEntity> GetBaseQueryWithoutPermissions(Expression<Func<TEntity, bool>> filterExpression = null);
}
