/*
 * Declares how other code gets composable trigger queries. Three asynchronous methods hand back a
 * query wrapped in a Task, either of trigger entities or projected to TResult. Two synchronous
 * overloads return the query directly. Every method takes an optional filter expression over the
 * trigger entity, which defaults to null.
 */
using System.Linq.Expressions;

namespace Brivitro.Persistence.Features.Triggers;

/// <summary>
/// Query provider for triggers; a trigger follows the documentation rights on its table.
/// </summary>
internal interface ITriggerQueryProvider
{
    Task<IQueryable<TResult>> GetProjectedBaseQueryAsync<TResult>(
        Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Triggers, bool>> filterExpression = null,
        CancellationToken cancellationToken = default);

    Task<IQueryable<TResult>> GetProjectedBaseQueryByDocumentationEditAsync<TResult>(
        Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Triggers, bool>> filterExpression = null,
        CancellationToken cancellationToken = default);

    Task<IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Triggers>> GetBaseQueryAsync(
        Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Triggers, bool>> filterExpression = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// These two overloads are the only members without a Task or a CancellationToken. They differ
    /// only in whether the results are projected to TResult.
    /// </summary>
    IQueryable<TResult> GetBaseQueryWithoutPermissions<TResult>(
        Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Triggers, bool>> filterExpression = null);

    IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Triggers> GetBaseQueryWithoutPermissions(
        Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Triggers, bool>> filterExpression = null);
}
