/*
 * Internal contract for building domain queries beyond the generic query provider. It offers base
 * queries filtered on whether any child allows viewing documentation, or editing it. Each takes an
 * optional filter expression that may be left null, and returns the query asynchronously for
 * further composition.
 */
using Brivitro.Persistence.Features.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq.Expressions;

namespace Brivitro.Persistence.Features.Domains.Interfaces;

internal interface IDomainsQueryProvider : IQueryProvider<Repository.EntityFrameworkModel.Models.Domains>
{
	Task<IQueryable<Repository.EntityFrameworkModel.Models.Domains>> GetBaseQueryWithAnyChildDocumentationViewFilterAsync(
		Expression<Func<Repository.EntityFrameworkModel.Models.Domains, bool>>? filterExpression = null, CancellationToken cancellationToken = default);
	Task<IQueryable<Repository.EntityFrameworkModel.Models.Domains>> GetBaseQueryWithAnyChildDocumentationEditFilterAsync(
		Expression<Func<Repository.EntityFrameworkModel.Models.Domains, bool>>? filterExpression = null, CancellationToken cancellationToken = default);
}
