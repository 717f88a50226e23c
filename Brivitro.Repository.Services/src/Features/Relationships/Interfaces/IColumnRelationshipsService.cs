using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using Brivitro.Repository.Services.Features.Profiling.DTO;
using Sieve.Models;

namespace Brivitro.Repository.Services.Features.Relationships.Interfaces
{
	/// <summary>
	/// Finds columns related to a given column.
	/// </summary>
	public interface IColumnRelationshipsService
	{
		/// <summary>
		/// Gets columns that are linked to column with given id through foreign key relationships
		/// </summary>
		/// <param name="columnId">Column id</param>
		/// <param name="sieveModel">Sieve model to sort, filter and paginate. Sorting is by default by Column name, filters: <see cref="ColumnFiltersEnum"/> alowed: Equals</param>
		/// <returns>Container for linked columns, if column doesn't exist empty collection</returns>
		/// <exception cref="NoAccessException">Thrown when current user is not permitted to see Column</exception>
		Task<IEnumerable<LinkedColumnContainer>> GetLinkedColumns(int columnId, SieveModel sieveModel, CancellationToken ct = default);
		/// <summary>
		/// Gets columns that are similar to the one with given id
		/// </summary>
		/// <param name="columnId">Column id</param>
		/// <param name="sieveModel">Sieve model to sort, filter and paginate. Sorting is by default by Column name, filters: <see cref="ColumnFiltersEnum"/> alowed: Equals</param>
		/// <returns>Collection of columns, if column doesn't exist empty collection</returns>
		/// <exception cref="NoAccessException">Thrown when current user is not permitted to see Column</exception>
		Task<IEnumerable<ColumnDTO>> GetSimilarColumnsByNameOrTitle(int columnId, SieveModel sieveModel, CancellationToken ct = default);
	}
}
