/*
 * Declares lookups of glossary terms by id, title or parent id, plus an async builder for a base
 * query filtered by a caller-supplied expression.
 */
using System.Linq.Expressions;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Application.Features.Workflows.Interfaces.Queries;

public interface IGlossaryTermsQueryService
{
    /// <summary>
    /// Returns IQueryable, so callers can add filtering, projection or paging before enumerating.
    /// </summary>
    IQueryable<GlossaryTerms> GetTermById(int? entryId);

    IQueryable<GlossaryTerms> GetTermByTitle(string title);

    IQueryable<GlossaryTerms> GetTermsByParentId(int? parentId);

    Task<IQueryable<GlossaryTerms>> GetBaseTermsQuery(Expression<Func<GlossaryTerms, bool>> filterExpression,
        CancellationToken ct = default);
}
