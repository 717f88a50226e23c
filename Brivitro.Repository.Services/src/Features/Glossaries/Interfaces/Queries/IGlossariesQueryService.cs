/*
 * Declares glossary query builders that return IQueryable of the Databases entity. Callers can add
 * further operators before the query runs.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq.Expressions;

namespace Brivitro.Repository.Services.Features.Glossaries.Interfaces.Queries;

public interface IGlossariesQueryService
{
    /// <summary>
    /// Builds its query synchronously, while the three filtered builders below return Task of
    /// IQueryable and take a filter expression and token.
    /// </summary>
    IQueryable<EntityFrameworkModel.Models.Databases> GetGlossary(int glossaryId);
    Task<int> GetGlossaryIdByTermId(int termId);
    Task<IQueryable<EntityFrameworkModel.Models.Databases>> GetVisibleGlossariesQuery(Expression<Func<EntityFrameworkModel.Models.Databases, bool>> filterExpression, CancellationToken ct = default);
    Task<IQueryable<EntityFrameworkModel.Models.Databases>> GetGlossariesWithEditPermissionsQuery(Expression<Func<EntityFrameworkModel.Models.Databases, bool>> filterExpression, CancellationToken ct = default);
    Task<IQueryable<EntityFrameworkModel.Models.Databases>> GetViewableGlossariesQuery(Expression<Func<EntityFrameworkModel.Models.Databases, bool>> filterExpression, CancellationToken ct = default);
}
