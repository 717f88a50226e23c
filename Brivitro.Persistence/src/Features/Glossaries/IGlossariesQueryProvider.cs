/*
 * Builds glossary queries over Databases entities, on top of the base database and generic query
 * providers.
 */
using System.Linq.Expressions;
using Brivitro.Persistence.Features.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Glossaries;

/// <summary>
/// Has no access modifier, so it is internal to this assembly.
/// </summary>
interface IGlossariesQueryProvider : IBaseDatabaseQueryProvider, IQueryProvider<Databases>
{
    /// <summary>
    /// The filter defaults to null, so callers may omit it.
    /// </summary>
    Task<IQueryable<TResult>> GetProjectedBaseQueryWithAnyChildVisibilityFilterAsync<TResult>(
        Expression<Func<Databases, bool>> filterExpression = null,
        CancellationToken cancellationToken = default);
}
