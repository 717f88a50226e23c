using Brivitro.Repository.EntityFrameworkModel.Models;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Persistence.Features.Base;

/// <summary>
/// Database queries with an extra rule: a database counts as visible if any of its children are.
/// </summary>
internal interface IBaseDatabaseQueryProvider : Brivitro.Persistence.IQueryProvider<Databases>
{
    /// <summary>
    /// Use this when a user may see child objects without direct access to the database itself.
    /// </summary>
    Task<IQueryable<Databases>> GetBaseQueryWithAnyChildVisibilityFilterAsync(
        Expression<Func<Databases, bool>> filterExpression = null, CancellationToken cancellationToken = default);
}
