/*
 * Contract for building the base query over table relations, optionally narrowed by a filter
 * expression that may be left null.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq.Expressions;

namespace Brivitro.Persistence.Features.DataSetRelationships;

public interface IDataSetRelationshipsQueryProvider
{
	Task<IQueryable<TablesRelations>> GetBaseQueryAsync(
		Expression<Func<TablesRelations, bool>>? filterExpression = null, CancellationToken cancellationToken = default);
}
