/*
 * Contract for counting table relations that match a filter expression together with the filtering
 * in a SieveModel.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Sieve.Models;
using System.Linq.Expressions;

namespace Brivitro.Persistence.Features.DataSetRelationships;

public interface IDataSetRelationshipsRepository
{
	Task<int> GetRelationshipCountByIdAsync(Expression<Func<TablesRelations, bool>> filter,
		SieveModel sieveModel, CancellationToken cancellationToken = default);
}
