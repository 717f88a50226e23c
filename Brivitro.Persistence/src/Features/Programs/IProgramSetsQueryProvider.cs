/*
 * Internal query provider over Procedures entities. It adds a base query named for
 * documentation-edit access, whose filter is optional and defaults to null.
 */
using System.Linq.Expressions;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Programs;

/// <summary>
/// Procedures is fully qualified because the plain name resolves to the sibling
/// Brivitro.Persistence.Features.Procedures namespace.
/// </summary>
interface IProgramSetsQueryProvider : IQueryProvider<Brivitro.Repository.EntityFrameworkModel.Models.Procedures>
{
    Task<IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Procedures>> GetBaseQueryByDocumentationEditAsync(
        Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Procedures, bool>> filterExpression = null,
        CancellationToken cancellationToken = default);
}
