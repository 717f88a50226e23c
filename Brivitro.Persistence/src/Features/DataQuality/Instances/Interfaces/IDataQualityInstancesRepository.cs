/*
 * Contract for data quality rule instances on top of the generic IRepository for DqRuleInstances.
 * It lists and counts instances with Sieve filters, and creates standard and custom instances. It
 * also updates, enables and deletes them, checks existence, projects one by id, and reads its
 * failed rows and their count.
 */
using Brivitro.Persistence.Features.Base;
using Brivitro.Persistence.Features.DataQuality.Instances.Models;
using Brivitro.Persistence.Features.DataQuality.Instances.Queries.GetFailedRows;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Sieve.Models;

namespace Brivitro.Persistence.Features.DataQuality.Instances.Interfaces;

public interface IDataQualityInstancesRepository : IRepository<DqRuleInstances>
{
	Task<IReadOnlyList<DataQualityColumnInstanceRaw>> GetAllInstancesAsync(SieveModel sieveModel, 
		CancellationToken cancellationToken = default);
	/// <summary>
	/// The count takes the same SieveModel as GetAllInstancesAsync, so a page and its total can
	/// come from one set of filters.
	/// </summary>
	Task<int> GetAllInstanceCountAsync(SieveModel sieveModel, CancellationToken cancellationToken = default);
	Task<int> CreateAsync(DataQualityCreateInstance dataQualityCreateInstance, CancellationToken cancellationToken = default);
	/// <summary>
	/// A custom instance is created against a rule id passed separately from the creation data.
	/// </summary>
	Task<int> CreateCustomAsync(int ruleId, DataQualityCreateCustomInstance dataQualityCreateCustomInstance, CancellationToken cancellationToken = default);

	Task<int> UpdateAsync(DataQualityInstanceUpdate dataQualityUpdateInstance,
		CancellationToken cancellationToken = default);

	Task<int> EnableInstanceAsync(int instanceId, CancellationToken cancellationToken = default);
	Task<int> DeleteInstanceAsync(int instanceId, CancellationToken cancellationToken = default);
	Task<TResult?> ProjectToFirstOrDefaultAsync<TResult>(int instanceId, CancellationToken cancellationToken = default);
	Task<bool> ExistsAsync(int instanceId, CancellationToken cancellationToken = default);
	Task<IReadOnlyList<FailedRows>> GetFailedRows(GetFailedRowsQuery query,
		CancellationToken cancellationToken = default);
	/// <summary>
	/// Unlike the other counts, the failed row count is wrapped in a Result, so the call can report
	/// failure instead of a number.
	/// </summary>
	Task<Persistence.Common.Models.Result<int>> GetFailedRowCount(GetFailedRowsQuery query, CancellationToken cancellationToken = default);
	Task<int> UpdateCustomAsync(DataQualityCustomInstanceUpdate dataQualityUpdateInstance,
		CancellationToken cancellationToken = default);
}
