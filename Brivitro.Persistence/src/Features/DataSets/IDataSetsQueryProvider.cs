using Brivitro.Persistence.Features.CustomFields.Services;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.DataSets;

/// <summary>
/// Query provider for data sets (tables), filtered by the current user's documentation rights.
/// </summary>
internal interface IDataSetsQueryProvider : IQueryProvider<Tables>
{
    /// <summary>
    /// Data sources (all classes but glossaries) whose own custom fields meet the filters (without permission checks).
    /// </summary>
    Task<List<int>> GetDatabasesLinkedWithReportLikeObjectAsync(IList<CustomFieldFilter> filters, CancellationToken cancellationToken = default);

    /// <summary>
    /// Glossaries whose own custom fields meet the filters (without permission checks).
    /// </summary>
    Task<List<int>> GetGlossariesLinkedWithReportLikeObjectAsync(IList<CustomFieldFilter> filters, CancellationToken cancellationToken = default);
}
