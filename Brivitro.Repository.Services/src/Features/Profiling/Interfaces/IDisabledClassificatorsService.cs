/*
 * Declares two cancellable lookups that, given a column and custom field definitions, return
 * strings naming the classificators disabled for distribution and for profiling values
 * respectively.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.Profiling.Interfaces
{
	using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;
	public interface IDisabledClassificatorsService
	{
		Task<IEnumerable<string>> GetDisabledDistributionClassificators(Columns column, IEnumerable<CustomFields> cfDefinitions, CancellationToken ct);
		Task<IEnumerable<string>> GetDisabledProfilingValuesClassificators(Columns column, IEnumerable<CustomFields> cfDefinitions, CancellationToken ct);
	}
}
