using System.Threading;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;
using Brivitro.Public.Models.Public.v1.Features.Parameters.Responses;
using Brivitro.Public.Models.Public.v1.Features.Reports.Responses;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Reports;

/// <summary>
/// Repository interface for Reports feature.
/// </summary>
public interface IReportsRepository : IAssetRepository
{
    /// <summary>
    /// Attaches a report to the database context.
    /// </summary>
    /// <param name="report">The report to attach.</param>
    void Attach(Repository.EntityFrameworkModel.Models.Reports report);

    /// <summary>
    /// Retrieves a collection of domains associated with the specified report ID.
    /// </summary>
    /// <param name="reportId">The unique identifier of the report.</param>
    /// <param name="cancellationToken">The cancellation token to cancel the operation.</param>
    /// <returns>A task that represents the asynchronous operation, containing a collection of domains.</returns>
    Task<IEnumerable<SimpleDomainResponse>> GetDomainsByIdAsync(
        int reportId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves a collection of areas associated with the specified report ID.
    /// </summary>
    /// <param name="reportId">The unique identifier of the report.</param>
    /// <param name="cancellationToken">A token to cancel the operation.</param>
    /// <returns>A task that represents the asynchronous operation, containing a collection of areas.</returns>
    Task<IEnumerable<SimpleAreaResponse>> GetAreasByIdAsync(
        int reportId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves a collection of glossary entries associated with the specified report ID.
    /// </summary>
    /// <param name="reportId">The unique identifier of the report.</param>
    /// <param name="cancellationToken">A token to cancel the operation if needed.</param>
    /// <returns>A task that represents the asynchronous operation, containing a collection of glossary entries.</returns>
    Task<IEnumerable<SimpleGlossaryEntryResponse>> GetGlossaryEntriesByIdAsync(
        int reportId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves a collection of parameters associated with the specified report ID.
    /// </summary>
    /// <param name="reportId">The unique identifier of the report.</param>
    /// <param name="parametersQueryParameters">The query parameters for sorting, filtering, and paging the parameters.</param>
    /// <param name="cancellationToken">The cancellation token to cancel the operation.</param>
    /// <returns>A task that represents the asynchronous operation, containing a collection of parameters.</returns>
    Task<IEnumerable<SimpleParameterResponse>> GetParametersByIdAsync(
        int reportId,
        Public.Models.Public.v1.Features.Parameters.ParametersQueryParameters parametersQueryParameters,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves a collection of columns for a specified report, including column metadata.
    /// </summary>
    /// <param name="reportId">The unique identifier of the report.</param>
    /// <param name="columnsQueryParameters">The query parameters for sorting, filtering and search.</param>
    /// <param name="cancellationToken">The cancellation token to cancel the operation.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains the columns list response with metadata.</returns>
    Task<IEnumerable<Public.Models.Public.v1.Features.Columns.Responses.SimpleColumnResponse>> GetColumnsByIdAsync(
        int reportId,
        Public.Models.Public.v1.Features.Columns.ColumnsQueryParameters columnsQueryParameters,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Checks whether a report with the given ID exists.
    /// </summary>
    /// <param name="reportId">The unique identifier of the report to check for existence.</param>
    /// <param name="cancellationToken">The token to monitor for cancellation requests.</param>
    /// <returns>A task that represents the asynchronous operation, containing a boolean value indicating whether the report exists.</returns>
    Task<bool> ExistsAsync(
        int reportId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves custom fields metadata for the report, enriched with available combi-box options.
    /// </summary>
    /// <param name="reportId">The report identifier.</param>
    /// <param name="cancellationToken">A cancellation token.</param>
    /// <returns>A task that returns custom fields metadata and available options collection for the object's data source.</returns>
    Task<CustomFieldCollection> GetCustomFieldsAsync(
        int reportId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Saves a set of user new or updated custom fields for report.
    /// </summary>
    /// <param name="reportId">The report identifier.</param>
    /// <param name="customFieldsInfo">The set of user custom fields info.</param>
    /// <param name="cancellationToken">A cancellation token.</param>
    /// <returns>A task that saves custom fields values.</returns>
    Task PutCustomFieldsAsync(
        int reportId,
        IReadOnlyList<CustomFieldInfo> customFieldsInfo,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets report object with data source
    /// </summary>
    /// <param name="reportId">Report identifier</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Report object with data source.</returns>
    Task<Repository.EntityFrameworkModel.Models.Reports?> GetWithDataSourceByIdAsync(
        int reportId,
        CancellationToken cancellationToken = default);
}
