using System.Threading;
using Brivitro.CommonModels.Models.Features.Domains.DomainType;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Sieve.Models;
using StewardHubQueryMappings = Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

namespace Brivitro.Persistence.Features.StewardHub;

/// <summary>
/// Represents a Steward Hub Repository.
/// </summary>
public interface IStewardHubCompositeRepository
{
    /// <summary>
    /// Returns a list of objects without assigned user custom field base on fieldName.
    /// </summary>
    /// <param name="cancellationToken">A token to cancel the async task.</param>
    /// <param name="sieveModel">SieveModel.</param>
    /// <param name="fieldName">Method Field Name.</param>
    /// <returns>A list of <inheritdoc cref="BaseAssetModel"/>.</returns>
    Task<IEnumerable<BaseAssetModel>> GetObjectsWithoutAssignedUserCF(
        SieveModel sieveModel,
        string fieldName,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Counts the number of objects without an assigned user custom field base on fieldName.
    /// </summary>
    /// <param name="cancellationToken">A token to cancel the async task.</param>
    /// <param name="sieveModel">SieveModel.</param>
    /// <param name="fieldName">Method Field Name.</param>
    /// <returns>A number of <inheritdoc cref="BaseAssetModel"/>.</returns>
    Task<int> GetObjectsWithoutAssignedUserCFCount(
        SieveModel sieveModel,
        string fieldName,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Get Primary Key suggestions.
    /// </summary>
    /// <param name="cancellationToken">A token to cancel the async task.</param>
    /// <param name="sieveModel">SieveModel.</param>
    /// <returns>A list of <inheritdoc cref="StewardHubQueryMappings.PKSuggestionModel"/>.</returns>
    Task<IEnumerable<StewardHubQueryMappings.PKSuggestionModel>> GetPKSuggestions(
        SieveModel sieveModel,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns a count of Primary Key suggestions.
    /// </summary>
    /// <param name="cancellationToken">A token to cancel the async task.</param>
    /// <param name="sieveModel">SieveModel.</param>
    /// <returns>A number of <inheritdoc cref="StewardHubQueryMappings.PKSuggestionModel"/>.</returns>
    Task<int> GetPKSuggestionsCount(
        SieveModel sieveModel,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns a list of tables without a Primary Key.
    /// </summary>
    /// <param name="cancellationToken">A token to cancel the async task.</param>
    /// <param name="sieveModel">SieveModel.</param>
    /// <returns>A list of <inheritdoc cref="StewardHubQueryMappings.TableWithoutPKModel"/>.</returns>
    Task<IEnumerable<StewardHubQueryMappings.TableWithoutPKModel>> GetTablesWithoutPK(
        SieveModel sieveModel,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns a count of tables without a Primary Key.
    /// </summary>
    /// <param name="cancellationToken">A token to cancel the async task.</param>
    /// <param name="sieveModel">SieveModel.</param>
    /// <returns>A number of <inheritdoc cref="StewardHubQueryMappings.TableWithoutPKModel"/>.</returns>
    Task<int> GetTablesWithoutPKCount(
        SieveModel sieveModel,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns a list of Objects not assigned to a specific DomainObjectType.
    /// </summary>
    /// <param name="cancellationToken">A token to cancel the async task.</param>
    /// <param name="sieveModel">SieveModel.</param>
    /// <param name="domainType">Domain Type.</param>
    /// <returns>A list of <inheritdoc cref="BaseAssetModel"/>.</returns>
    Task<IEnumerable<BaseAssetModel>> GetUnlinkedObjectsToDomain(
        SieveModel sieveModel,
        DomainTypeEnum domainType,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns a count of objects not assigned to a specific DomainObjectType.
    /// </summary>
    /// <param name="cancellationToken">A token to cancel the async task.</param>
    /// <param name="sieveModel">SieveModel.</param>
    /// <param name="domainType">Domain Type.</param>
    /// <returns>A number of <inheritdoc cref="BaseAssetModel"/>.</returns>
    Task<int> GetUnlinkedObjectsToDomainCount(
        SieveModel sieveModel,
        DomainTypeEnum domainType,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Refreshes suggestions.
    /// </summary>
    /// <param name="cancellationToken">A token to cancel the async task.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task RefreshSuggestions(
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Assigns a user custom field to objects.
    /// </summary>
    /// <param name="objectList">A list of <inheritdoc cref="ObjectIdWithType"/>.</param>
    /// <param name="userId">Assigning user ID in Custom Field.</param>
    /// <param name="fieldName">Method Field Name.</param>
    /// <param name="cancellationToken">A token to cancel the async task.</param>
    /// <returns>A list of <inheritdoc cref="ObjectIdWithType"/>.</returns>
    Task<IList<ObjectIdWithType>> AssignUserCFToObjects(
        IList<ObjectIdWithType> objectList,
        int userId,
        string fieldName,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Links multiple objects to a single domain.
    /// </summary>
    /// <param name="objectList">A list of <inheritdoc cref="ObjectIdWithType"/>.</param>
    /// <param name="linkableContainerList">A list of <inheritdoc cref="ObjectIdWithType"/>.</param>
    /// <param name="domainType">Domain Type.</param>
    /// <param name="cancellationToken">A token to cancel the async task.</param>
    /// <returns>A list of <inheritdoc cref="ObjectIdWithType"/>.</returns>
    Task<List<ObjectIdWithType>> LinkObjectsToDomains(
        List<ObjectIdWithType> objectList,
        List<ObjectIdWithType> linkableContainerList,
        DomainTypeEnum domainType, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns the permitted Primary Key suggestions.
    /// </summary>
    /// <param name="suggestionIds">Collection of Primary Key Suggestion Ids.</param>
    /// <param name="cancellationToken">A token to cancel the async task.</param>
    /// <returns>A list of <inheritdoc cref="SuggestionsPrimaryKeys"/>.</returns>
    Task<IList<SuggestionsPrimaryKeys>> GetPermittedPkSuggestions(
        IEnumerable<int> suggestionIds,
        CancellationToken cancellationToken = default);
}
