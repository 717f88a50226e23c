/*
 * Contract for data sources, stored as Databases entities, on top of the generic IRepository. It
 * projects one source or lists to TResult, with or without permission checks, or with filters
 * limited to supported types. It also reads and writes custom fields, checks existence, returns
 * the newest modification date and counts filtered sources.
 */
using Brivitro.Persistence.Features.Base;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Persistence.Features.DataSources;

public interface IDataSourcesRepository : IRepository<Databases>
{
    Task<TResult?> ProjectToFirstOrDefaultWithoutPermissionsAsync<TResult>(int dataSourceId, CancellationToken cancellationToken = default);
    Task<IList<TResult>> ProjectToListAsync<TResult>(CancellationToken cancellationToken = default);

    Task<IList<TResult>> ProjectToListWithFiltersAsync<TResult>(CustomSieveModel customSieveModel,
        IList<string> supportedTypes, CancellationToken cancellationToken = default);

    Task<IList<TResult>> ProjectToListWithoutPermissionsAsync<TResult>(CancellationToken cancellationToken = default);

    Task<CustomFieldCollection> GetCustomFieldsAsync(int dataSourceId, CancellationToken cancellationToken = default);
    Task<bool> ExistsAsync(int dataSourceId, CancellationToken cancellationToken = default);
    Task PutCustomFieldsAsync(int dataSourceId, IReadOnlyList<CustomFieldInfo> customFieldsInfo,
        CancellationToken cancellationToken = default);
    Task<DateTime> GetNewestModificationDateAsync(CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes the same custom Sieve model and supported types as ProjectToListWithFiltersAsync, so a
    /// count can match its filtered list.
    /// </summary>
    Task<int> CountWithFiltersAsync(CustomSieveModel customSieveModel, IList<string> supportedTypes,
        CancellationToken cancellationToken = default);
}
