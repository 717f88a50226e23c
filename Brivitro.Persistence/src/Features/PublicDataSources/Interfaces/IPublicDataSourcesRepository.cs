using System.Threading;
using Brivitro.Public.Models.Public.v1.Features.DataSets.Responses;
using Brivitro.Public.Models.Public.v1.Features.DataSources;
using Brivitro.Public.Models.Public.v1.Features.DataSources.Responses;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Public.Models.Public.v1.Features.Programs.Responses;
using Brivitro.Public.Models.Public.v1.Features.Reports;
using Brivitro.Public.Models.Public.v1.Features.Reports.Responses;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.PublicDataSources.Interfaces;

/// <summary>
/// Repository interface for Public Data Sources feature.
/// </summary>
public interface IPublicDataSourcesRepository
{
    /// <summary>
    /// Attaches a data source entity to the database.
    /// </summary>
    /// <param name="database">The data source entity to attach.</param>
    void Attach(Databases database);

    /// <summary>
    /// Projects the first or default data source without permissions check to the specified result type.
    /// </summary>
    /// <typeparam name="TResult">The type to project to.</typeparam>
    /// <param name="dataSourceId">The data source identifier.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains the projected data source or null.</returns>
    Task<TResult?> ProjectToFirstOrDefaultWithoutPermissionsAsync<TResult>(
        int dataSourceId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Projects the paginated collection of data sources without permissions filtering to the specified result type.
    /// </summary>
    /// <typeparam name="TResult">The type to project to.</typeparam>
    /// <param name="queryParameters">The query parameters for sorting and filtering.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains the paginated collection.</returns>
    Task<IEnumerable<TResult>> ProjectToListWithoutPermissionsAsync<TResult>(
        DataSourceQueryParameters queryParameters,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets the list of data sets for a specified data source without permissions check.
    /// </summary>
    /// <param name="dataSourceId">The data source identifier.</param>
    /// <param name="queryParameters">The query parameters for sorting and filtering.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains the data sets list response.</returns>
    Task<IEnumerable<SimpleDataSetResponse>> GetSimpleDataSetsListAsync(
        int dataSourceId,
        DataSetsQueryParameters queryParameters,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets the list of programs for a specified data source without permissions check.
    /// </summary>
    /// <param name="dataSourceId">The data source identifier.</param>
    /// <param name="queryParameters">The query parameters for sorting, filtering and search.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains the programs list as SimpleProgramResponse objects.</returns>
    Task<IEnumerable<SimpleProgramResponse>> GetSimpleProgramsListAsync(
        int dataSourceId,
        Public.Models.Public.v1.Features.Programs.ProgramsQueryParameters queryParameters,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets the list of reports for a specified data source without permissions check.
    /// </summary>
    /// <param name="dataSourceId">The data source identifier.</param>
    /// <param name="queryParameters">The query parameters for sorting, filtering and search.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains the reports list as SimpleReportResponse objects.</returns>
    Task<IEnumerable<SimpleReportResponse>> GetSimpleReportsListAsync(
        int dataSourceId,
        ReportsQueryParameters queryParameters,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves a collection of domains associated with the specific data source.
    /// </summary>
    /// <param name="dataSourceId">The unique identifier of the data source.</param>
    /// <param name="cancellationToken">The cancellation token to cancel the operation.</param>
    /// <returns>A task that represents the asynchronous operation.</returns>
    Task<IEnumerable<SimpleDomainResponse>> GetSimpleDomainsByIdAsync(
        int dataSourceId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves a collection of areas associated with the specified data source.
    /// </summary>
    /// <param name="dataSourceId">The unique identifier of the data source.</param>
    /// <param name="cancellationToken">A token to cancel the operation.</param>
    /// <returns>A task that represents the asynchronous operation.</returns>
    Task<IEnumerable<SimpleAreaResponse>> GetSimpleAreasByIdAsync(
        int dataSourceId,
        CancellationToken cancellationToken = default);
}
