using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence.Features.Columns.Models;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Sieve.Models;
using Column = Brivitro.Repository.EntityFrameworkModel.Models.Columns;

namespace Brivitro.Persistence.Features.Columns.Interfaces;

/// <summary>
/// Column data access with permission-aware reads and custom field handling.
/// </summary>
public interface IColumnsRepository : IAssetRepository
{
    /// <summary>
    /// Column loaded by id.
    /// </summary>
    Task<Column> GetByIdAsync(int columnId, CancellationToken cancellationToken = default);
    Task<IEnumerable<SimpleGlossaryEntryResponse>> GetGlossaryEntriesByIdAsync(int columnId,
        CancellationToken cancellationToken = default(CancellationToken));
    Task<int> GetLookupValuesCount(int columnId, CancellationToken cancellationToken = default(CancellationToken));
    /// <summary>
    /// Each list method here has a count twin; pass the same Sieve model to both so the count
    /// matches the filtered list.
    /// </summary>
    Task<IList<Column>> GetSimilarColumnsByNameOrTitleByIdAsync(int columnId,
        SieveModel sieveModel,
        CancellationToken cancellationToken = default);
    Task<int> GetSimilarColumnsByNameOrTitleCountByIdAsync(int columnId,
        SieveModel sieveModel,
        CancellationToken cancellationToken = default);
    Task<IList<ColumnsLinkedByTermsModel>> GetLinkedColumnsByTermsByIdAsync(int columnId,
        SieveModel sieveModel,
        CancellationToken cancellationToken = default);
    Task<int> GetLinkedColumnsByTermsCountByIdAsync(int columnId,
        SieveModel sieveModel,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Projects through the Sieve model to the result type, honouring view permissions.
    /// </summary>
    Task<IList<TResult>> ProjectToListAsync<TResult>(SieveModel sieveModel, CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns only columns the caller may edit.
    /// </summary>
    Task<IList<TResult>> ProjectToListWithEditPermissionsAsync<TResult>(SieveModel sieveModel, CancellationToken cancellationToken = default);
    /// <summary>
    /// Same edit filter, but for a fixed set of column ids instead of a Sieve query.
    /// </summary>
    Task<IList<TResult>> ProjectToListWithEditPermissionsAsync<TResult>(IEnumerable<int> columnIds, CancellationToken cancellationToken = default);
    Task<bool> ExistsAsync(int columnId, CancellationToken cancellationToken = default(CancellationToken));
    Task<CustomFieldCollection> GetCustomFieldsAsync(int columnId, CancellationToken cancellationToken = default(CancellationToken));
    /// <summary>
    /// Replaces the custom field values of the column with the given list.
    /// </summary>
    Task PutCustomFieldsAsync(int columnId, IReadOnlyList<CustomFieldInfo> customFieldInfos, CancellationToken cancellationToken = default(CancellationToken));
    /// <summary>
    /// Returns each editable column together with raw data about its parent.
    /// </summary>
    Task<IEnumerable<ColumnWithParentRaw>> GetColumnsWithEditPermissionsByFiltersAsync(GetColumnsWithEditPermissionsFilters filters, CancellationToken cancellationToken);
    /// <summary>
    /// Loads table, report and database navigation properties with the column.
    /// </summary>
    Task<Column> GetWithTableReportAndDatabaseByIdAsync(int id, CancellationToken cancellationToken = default);
}
