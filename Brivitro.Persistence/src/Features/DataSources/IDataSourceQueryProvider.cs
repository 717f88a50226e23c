/*
 * Internal contract for building data source queries. It extends the base database and generic
 * query providers with a reporting query filtered on the visibility of any child, and its filter
 * expression may be null.
 */
using Brivitro.Persistence.Features.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq.Expressions;

namespace Brivitro.Persistence.Features.DataSources;

internal interface IDataSourceQueryProvider : IBaseDatabaseQueryProvider, IQueryProvider<Databases>
{
	Task<IQueryable<Databases>> GetBaseReportingQueryWithAnyChildVisibilityFilterAsync(
		Expression<Func<Databases, bool>>? filterExpression = null, CancellationToken cancellationToken = default);
}
