using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.DataQuality.Instances.Interfaces;

/// <summary>
/// Query provider for data quality rule instances, filtered by the current user's documentation rights on the checked table.
/// </summary>
internal interface IDataQualityInstancesQueryProvider : IQueryProvider<DqRuleInstances>
{
}
