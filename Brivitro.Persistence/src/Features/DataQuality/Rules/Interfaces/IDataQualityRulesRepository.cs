/*
 * Contract for data quality rule definitions on top of the generic IRepository. It covers
 * Sieve-filtered listing and counting, a detailed single rule, existence checks, and custom rule
 * creation and update. It also lists libraries and dimensions, and checks whether a rule name is
 * unique.
 */
using Brivitro.Persistence.Features.Base;
using Brivitro.Persistence.Features.DataQuality.Rules.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Sieve.Models;

namespace Brivitro.Persistence.Features.DataQuality.Rules.Interfaces;

public interface IDataQualityRulesRepository : IRepository<DqRuleDefinitions>
{
	Task<IReadOnlyList<DataQualityRuleDefinitionRaw>> GetRulesAsync(SieveModel sieveModel, CancellationToken cancellationToken = default);
	Task<int> GetRuleCountAsync(SieveModel sieveModel, CancellationToken cancellationToken = default);
	Task<DataQualityDetailedRule> GetRuleAsync(int ruleId, CancellationToken cancellationToken = default);
	Task<bool> ExistsAsync(int ruleId, CancellationToken cancellationToken = default);
	Task<int> CreateCustomRuleAsync(DataQualityCreateCustomRule dataQualityCreateCustomRule, CancellationToken cancellationToken = default);
	Task<int> UpdateCustomRuleAsync(int ruleId, DataQualityUpdateCustomRule dataQualityUpdateRule, CancellationToken cancellationToken = default);
	Task<IReadOnlyList<string>> GetLibrariesAsync(SieveModel sieveModel, CancellationToken cancellationToken = default);
	Task<IReadOnlyList<string>> GetDimensionsAsync(SieveModel sieveModel, CancellationToken cancellationToken = default);
	/// <summary>
	/// Uniqueness is checked on the pair of library and rule name, the same two texts that custom
	/// rules carry.
	/// </summary>
	Task<bool> IsRuleUnique(string library, string ruleName,
		CancellationToken cancellationToken = default);
}
