/*
 * Declares one awaitable builder that returns a relationships query restricted by a
 * caller-supplied filter expression.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq.Expressions;

namespace Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces.Queries;

public interface IGlossaryTermRelationshipsQueryService
{
    Task<IQueryable<GlossaryTermRelationships>> GetBaseTermRelationshipsQuery(Expression<Func<GlossaryTermRelationships, bool>> filterExpression, CancellationToken ct = default);
}
