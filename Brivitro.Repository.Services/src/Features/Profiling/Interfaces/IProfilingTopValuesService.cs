/*
 * Declares top-value handling in two steps: fetch raw results for a set of columns from the
 * database, then map one column's results to list item DTOs, plus a nullable unique-value count
 * contract.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Profiling.DTO;

namespace Brivitro.Repository.Services.Features.Profiling.Interfaces
{
	public interface IProfilingTopValuesService
	{
		IEnumerable<TopValueListItemDTO> GetTopValuesDTO(Columns column, IEnumerable<TopValuesResult> topValues);
		Task<List<TopValuesResult>> GetTopValuesFromDb(IEnumerable<Columns> columns, CancellationToken ct);

	}

	public interface IValueDTO
	{
		long? UniqueValues { get; set; }
	}
}
